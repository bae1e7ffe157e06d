/*
 * Static helpers that load Unity scenes by name, either immediately or in the background, and
 * reload or name the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoaderScript {
	public static void loadScene (string name) {
		SceneManager.LoadScene (name);
	}

	public static void loadSceneAsync(string name) {
		SceneManager.LoadSceneAsync (name);
	}

	public static void restartScene() {
		// Reloads by the active scene's name, so it loads in the background like loadSceneAsync.
		SceneManager.LoadSceneAsync (SceneManager.GetActiveScene().name);
	}

	public static string getLoadedSceneName() {
		return SceneManager.GetActiveScene().name;
	}
}
