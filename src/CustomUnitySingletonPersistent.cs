using UnityEngine;

/// <summary>
/// A CustomUnitySingleton that is kept when another scene loads.
/// </summary>
public class CustomUnitySingletonPersistent<T> : CustomUnitySingleton<T> where T : MonoBehaviour {
	protected override void Awake(){
		DontDestroyOnLoad(gameObject);
		base.Awake();
	}
}
