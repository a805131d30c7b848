using UnityEngine;

/// <summary>
/// One level: its time limits, its map, where the car starts and the spot where it must park.
/// </summary>
public class LevelClass : MonoBehaviour {
	/// <summary>
	/// Seconds: the 3-star limit, the 2-star limit, the hard limit, and how long the car must stay
	/// in the spot.
	/// </summary>
	public float[] timeLevel = {30, 60, 90, 3};
	public GameObject mapObject;
	public Transform startPoint;
	public Transform parkingSpot;
	/// <summary>
	/// The car is in the spot within parkingDistance; the bar's range is barDistance.
	/// </summary>
	public float parkingDistance = 1;
	public float barDistance = 10;

	internal bool isParking;
	float parkingTime;

	public void initialize(){
		GameHud.Instance.playercar.transform.position = startPoint.position;
		isParking = false;
		parkingTime = 0;
	}

	/// <summary>
	/// Run by GameHud in each frame of the race: shows how close the car is, stops the clock while
	/// it is in the spot, and wins once it has stayed there long enough.
	/// </summary>
	public void mUpdate(){
		float distance = Vector3.Distance(GameHud.Instance.playercar.transform.position, parkingSpot.position);
		isParking = distance <= parkingDistance;
		parkingTime = isParking ? parkingTime + Time.deltaTime : 0;
		GameHud.Instance.closeToPark(Mathf.Clamp01(distance / barDistance), isParking, timeLevel[3] - parkingTime);
		if(isParking && parkingTime >= timeLevel[3])
			GameHud.Instance.winGame();
	}
}
