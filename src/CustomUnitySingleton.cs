using UnityEngine;

/// <summary>
/// Scene singleton: Instance is set in Awake, then CustomAwake runs.
/// </summary>
public class CustomUnitySingleton<T> : MonoBehaviour where T : MonoBehaviour {
	public static T Instance;

	protected virtual void Awake(){
		Instance = this as T;
		CustomAwake();
	}

	protected virtual void CustomAwake(){
	}
}
