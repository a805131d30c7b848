using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by name.
/// </summary>
public class TransitionManager : CustomUnitySingletonPersistent<TransitionManager> {
	public void navigateToScene(string sceneName){
		SceneManager.LoadScene(sceneName);
	}
}
