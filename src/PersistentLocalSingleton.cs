using UnityEngine;

/// <summary>
/// Singleton that makes its own kept GameObject with a T the first time Instance is read.
/// </summary>
public class PersistentLocalSingleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T instance;

	public static T Instance{
		get{
			if(instance == null){
				GameObject obj = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(obj);
				instance = obj.AddComponent<T>();
			}
			return instance;
		}
	}
}
