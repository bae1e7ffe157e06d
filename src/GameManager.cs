/*
 * Lazily created plain singleton that stores the chosen gun's index and name in PlayerPrefs,
 * defaulting to 0 and "M4A1", and forwards hints to the HUD.
 */
using UnityEngine;

public class GameManager  {

	private static GameManager _instance;
	static vp_FPPlayerEventHandler playerEventHandler;

	public static GameManager instance {
		get {
			if (_instance == null) {
				_instance = new GameManager ();
			}
			
			return _instance;
		}
	}

	public int getSelectedGunIndex()
	{
		return PlayerPrefs.GetInt ("SelectedGun", 0);
	}

	public string getSelectedGunName()
	{
		return PlayerPrefs.GetString ("SelectedGunName", "M4A1");
	}

	public void setSelectedGun(int index, string name)
	{
		PlayerPrefs.SetInt ("SelectedGun", index);
		PlayerPrefs.SetString ("SelectedGunName", name);
	}

	/// <summary>
	/// Must run before showHint, which sends through the handler stored here.
	/// </summary>
	public static void startGame(vp_FPPlayerEventHandler vp_FPPlayerEventHandler)
	{
		playerEventHandler = vp_FPPlayerEventHandler;
	}

	public static void showHint(string hint)
	{
		playerEventHandler.HUDText.Send (hint);
	}
}
