using UnityEngine;

/// <summary>
/// The player's driving input: throttle and reverse from the "Vertical" axis, each frame.
/// </summary>
public class GameController : CustomUnitySingleton<GameController> {
	internal float throttle;
	internal float reverse;

	void Update(){
		float vertical = Input.GetAxis("Vertical");
		throttle = Mathf.Max(vertical, 0);
		reverse = Mathf.Max(-vertical, 0);
	}
}
