/*
 * Guns menu page: prev and next step the WeaponController carousel and rewrite every gun-name
 * TextMesh. The other buttons open the more-games page or start loading the camera scene. Clicks
 * are read from InputManager.clickedButton and cleared once handled.
 */
using UnityEngine;

//@CLASS: GunsPageScript
//@DESC: This class handle the GunsPage GUI
public class GunsPageScript : MonoBehaviour {

	//@FIELD: gunNames
	//@DESC: This variable holds the list of gun names
	public TextMesh[] gunNames;

	void OnEnable()
	{
        // Delayed by 0.1 s. Start also refreshes at once on first activation, so the name is
        // written twice then.
        Invoke("refreshGunName", 0.1f);
	}


	void Start () {

		refreshGunName ();	
	}

	void Update ()
    {
	    switch (InputManager.clickedButton)
        {
            case "Guns_PrevButton":
                InputManager.clickedButton = null;
                // The carousel is stepped first so that refreshGunName reads the new current gun.
                MenuController<MainMenuController>.instance.weaponController.previous();
                SoundEffects.playSound(SoundEffects.instance.button2);
                refreshGunName();
                break;
            case "Guns_NextButton":
                InputManager.clickedButton = null;
                MenuController<MainMenuController>.instance.weaponController.next();
                SoundEffects.playSound(SoundEffects.instance.button2);
                refreshGunName();
                break;
            case "Guns_UseButton":
                InputManager.clickedButton = null;
                // The logged name comes from GameManager's PlayerPrefs entry, not from the
                // carousel.
                NativeController.trackEvent("gun_selected_" + GameManager.instance.getSelectedGunName());
                SoundEffects.playSound(SoundEffects.instance.button2);
                
                MenuController<MainMenuController>.instance.pages.guns.SetActive(false);
                MenuController<MainMenuController>.instance.pages.loading.SetActive(true);
                // The guns page is hidden and the loading page shown before the async load starts.
                SceneLoaderScript.loadSceneAsync(GameSettings.cameraSceneName);
                break;
            case "Guns_MoreGamesButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button2);
                NativeController.trackEvent("button_more");
                MenuController<MainMenuController>.instance.pages.guns.SetActive(false);
                // MoreGames and Snipers open the same page and differ only in the isSniper flag
                // they set.
                MenuController<MainMenuController>.instance.isSniper = false;
                MenuController<MainMenuController>.instance.pages.moreGames.SetActive(true);
                break;
            case "Guns_SnipersButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button2);
                MenuController<MainMenuController>.instance.pages.guns.SetActive(false);
                MenuController<MainMenuController>.instance.isSniper = true;
                MenuController<MainMenuController>.instance.pages.moreGames.SetActive(true);
                break;

            case "More_SniperCamera3D":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button4);
                SniperCamera3D ();
                break;

            default:
                break;
        }
	}

	/// <summary>
	/// Logs a colored console message, records an analytics event and opens a store link through
	/// Application.OpenURL.
	/// </summary>
	void SniperCamera3D()
	{
		Debug.Log ("<color=orange>Must be redirect to Sniper Camera 3D</color>");
		NativeController.trackEvent("link_clicked_talvarel_snipercamera3d");
		Application.OpenURL("market://details?id=com.example.snipercamera3d");
	}

	/// <summary>
	/// Writes the same current gun name into every TextMesh; an empty array does nothing.
	/// </summary>
	void refreshGunName()
	{
		foreach(TextMesh textMesh in gunNames)
		{
			textMesh.text = MenuController<MainMenuController>.instance.weaponController.getCurrentGunName ();
		}
	}
}
