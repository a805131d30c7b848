using UnityEngine;

/// <summary>
/// Shows onObjects when value is true and offObjects when it is false.
/// </summary>
public class CustomToggleElements : MonoBehaviour {
	public GameObject[] onObjects;
	public GameObject[] offObjects;

	public bool value{
		set{
			Utils.SetActive(onObjects, value);
			Utils.SetActive(offObjects, !value);
		}
	}
}
