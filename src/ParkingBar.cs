using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD bar that shows how close the car is to parking.
/// </summary>
public class ParkingBar : MonoBehaviour {
	public Slider progressBar;
	public Text timerLabel;
}
