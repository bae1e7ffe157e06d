/*
 * Scene names handed to SceneLoaderScript.loadSceneAsync when switching scenes.
 */
using UnityEngine;

public class GameSettings  {
	public const string cameraSceneName = "camera";
	public const string mainMenuSceneName = "guns";
}
