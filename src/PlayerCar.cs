using UnityEngine;

/// <summary>
/// The player's car in the race: shows the car chosen in the garage and reports hits.
/// </summary>
public class PlayerCar : MonoBehaviour {
	/// <summary>
	/// One per garage car, in the same order.
	/// </summary>
	public GameObject[] skins;
	internal GameObject currentSkin;

	void OnEnable(){
		for(int i = 0; i < skins.Length; i++)
			skins[i].SetActive(i == DataManager.Instance.currentCar);
		currentSkin = skins[DataManager.Instance.currentCar];
	}

	void OnCollisionEnter(){
		GameHud.Instance.onPlayerCollision();
	}
}
