/*
 * Singleton set in Awake. It adds or removes camera effects as components on every listed camera,
 * and spawns weather and sound prefabs from Resources. Each spawned prefab gets a name suffix so
 * the remove methods can find it again by name.
 */
using UnityEngine;

/// <summary>
/// this handle effects (camera / snow / rain , etc) apply / remove
/// </summary>
public class EffectsController : MonoBehaviour {

	// Holds Camera list of GameObject
	public GameObject[] cameras;

	// Mark single instance
	public static EffectsController instance { get; internal set; }

	void Awake()
	{
		instance = this;
	}

	public void applyCameraEffect<T>() where T : Component 
	{
		foreach (GameObject camera in cameras)
		{
			// Every call adds another component, one per camera.
			camera.AddComponent<T>();
		}
	}

	public void removeCameraEffect<T>() where T : Component 
	{
		foreach (GameObject camera in cameras)
		{
			Destroy(camera.GetComponent<T>());
		}
	}

	public void applyWeatherEffect(string name)
	{

		GameObject effect = Instantiate(Resources.Load("Weather/" + name)) as GameObject;

		// Names like "Rain_WeatherEffect" are what removeWeatherEffect passes to GameObject.Find,
		// which only returns active objects.
		effect.name = name + "_WeatherEffect";
		effect.transform.localPosition = effect.transform.position;
		effect.transform.localRotation = effect.transform.rotation;
	}

	public void removeWeatherEffect(string name)
	{
		Destroy(GameObject.Find(name + "_WeatherEffect"));
	}


	public void applySoundEffect(string name)
	{
		GameObject effect = Instantiate(Resources.Load("Sounds/" + name)) as GameObject;

		effect.name = name + "_SoundEffect";
		effect.transform.localPosition = effect.transform.position;
		effect.transform.localRotation = effect.transform.rotation;
	}

	public void removeSoundEffect(string name)
	{
		Destroy(GameObject.Find(name + "_SoundEffect"));
	}
}
