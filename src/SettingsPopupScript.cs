/*
 * Settings popup that toggles weather prefabs, camera post-processing components and ambient sound
 * prefabs. Update maps each clicked button name to one of three generate methods. Each method
 * reads the on/off state in componentsStatus, asks EffectsController to apply or remove the
 * effect, flips the state, and passes the new value to the matching ButtonScript from buttons.
 * ButtonScripts fill buttons themselves through addButton in their Start. Opening and closing the
 * popup hides and restores the in-game toolbar.
 */
using System.Collections.Generic;
using UnityEngine;

public class SettingsPopupScript : MonoBehaviour
{
    /// <summary>
    /// On/off state per effect. Keys are "Weather" + name, "Sound" + name, or the bare camera
    /// effect name, so weather Rain and sound Rain are tracked apart and can both be on.
    /// </summary>
    private Dictionary<string, bool> componentsStatus = new Dictionary<string, bool>();
    /// <summary>
    /// Keys are the part of each ButtonScript's object name after its first underscore, such as
    /// "Rain" or "SoundRain".
    /// </summary>
    private Dictionary<string, ButtonScript> buttons = new Dictionary<string, ButtonScript>();

    /// <summary>
    /// Runs on every activation of the popup.
    /// </summary>
    private void OnEnable()
    {
        MenuController<GameUIController>.instance.ui.SetActive(false);
        NativeController.trackEvent("settings_open");
    }

    /// <summary>
    /// Also runs when the close case deactivates this object.
    /// </summary>
    private void OnDisable()
    {
        MenuController<GameUIController>.instance.ui.SetActive(true);
    }


    private void Update()
    {
        switch (InputManager.clickedButton)
        {
            case "SettingsPopup_Rain":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button1);
                generateWeatherAction("Rain");
                break;
            case "SettingsPopup_Snow":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button1);
                generateWeatherAction("Snow");
                break;
            case "SettingsPopup_Sun":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button1);
                generateWeatherAction("Sun");
                break;
            case "SettingsPopup_Sand":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button1);
                generateWeatherAction("Sand");
                break;

            //CAMERA EFFECTS
            case "SettingsPopup_Wiggle":
                generateComponentAction<MorePPEffects.Wiggle>("Wiggle");
                break;
            case "SettingsPopup_NightVision":
                generateComponentAction<MorePPEffects.NightVision>("NightVision");
                break;
            case "SettingsPopup_Waves":
                generateComponentAction<MorePPEffects.Waves>("Waves");
                break;
            case "SettingsPopup_ThermalVision":
                generateComponentAction<MorePPEffects.ThermalVision>("ThermalVision");
                break;
            case "SettingsPopup_Sobel":
                generateComponentAction<MorePPEffects.Sobel>("Sobel");
                break;
            case "SettingsPopup_Shadows2D":
                generateComponentAction<MorePPEffects.Shadows2D>("Shadows2D");
                break;
            case "SettingsPopup_Scanner":
                generateComponentAction<MorePPEffects.Scanner>("Scanner");
                break;
            case "SettingsPopup_Ripple":
                generateComponentAction<MorePPEffects.Ripple>("Ripple");
                break;
            case "SettingsPopup_RadialBlur":
                generateComponentAction<MorePPEffects.RadialBlur>("RadialBlur");
                break;
            case "SettingsPopup_Posterization":
                generateComponentAction<MorePPEffects.Posterization>("Posterization");
                break;
            case "SettingsPopup_NormalMapDistortion":
                generateComponentAction<MorePPEffects.NormalMapDistortion>("NormalMapDistortion");
                break;
            case "SettingsPopup_Negative":
                generateComponentAction<MorePPEffects.Negative>("Negative");
                break;
            case "SettingsPopup_LowResolution":
                generateComponentAction<MorePPEffects.LowResolution>("LowResolution");
                break;
            case "SettingsPopup_Lens":
                generateComponentAction<MorePPEffects.Lens>("Lens");
                break;
            case "SettingsPopup_Laplacian":
                generateComponentAction<MorePPEffects.Laplacian>("Laplacian");
                break;
            case "SettingsPopup_Headache":
                generateComponentAction<MorePPEffects.Headache>("Headache");
                break;
            case "SettingsPopup_Emboss":
                generateComponentAction<MorePPEffects.Emboss>("Emboss");
                break;
            case "SettingsPopup_DuoTone":
                generateComponentAction<MorePPEffects.DuoTone>("DuoTone");
                break;
            case "SettingsPopup_Drunk":
                generateComponentAction<MorePPEffects.Drunk>("Drunk");
                break;
            case "SettingsPopup_Dreamy":
                generateComponentAction<MorePPEffects.Dreamy>("Dreamy");
                break;
            case "SettingsPopup_Colorization":
                generateComponentAction<MorePPEffects.Colorization>("Colorization");
                break;
            case "SettingsPopup_ColoredRays":
                generateComponentAction<MorePPEffects.ColoredRays>("ColoredRays");
                break;
            case "SettingsPopup_CircularBlur":
                generateComponentAction<MorePPEffects.CircularBlur>("CircularBlur");
                break;
            case "SettingsPopup_BleachBypass":
                generateComponentAction<MorePPEffects.BleachBypass>("BleachBypass");
                break;
            case "SettingsPopup_BlackAndRed":
                generateComponentAction<MorePPEffects.BlackAndRed>("BlackAndRed");
                break;
            case "SettingsPopup_BlackAndWhite":
                generateComponentAction<MorePPEffects.BlackAndWhite>("BlackAndWhite");
                break;
            case "SettingsPopup_Anaglyph3D":
                generateComponentAction<MorePPEffects.Anaglyph3D>("Anaglyph3D");
                break;

            //SOUND EFFECTS
            case "SettingsPopup_SoundWind":
                generateSoundAction("Wind");
                break;
            case "SettingsPopup_SoundRain":
                generateSoundAction("Rain");
                break;
            case "SettingsPopup_SoundRiver":
                generateSoundAction("River");
                break;
            case "SettingsPopup_SoundSea":
                generateSoundAction("Sea");
                break;
            case "SettingsPopup_SoundNature":
                generateSoundAction("Nature");
                break;
            case "SettingsPopup_SoundNight":
                generateSoundAction("Night");
                break;
            case "SettingsPopup_SoundBattle":
                generateSoundAction("Battle");
                break;
            case "SettingsPopup_SoundHorror":
                generateSoundAction("Horror");
                break;

            case "SettingsPopup_CloseButton":
                // Deactivating this object stops Update and triggers OnDisable.
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button1);
                gameObject.SetActive (false);
                MenuController<GameUIController>.instance.ui.SetActive(true);
                NativeController.trackEvent("settings_close");

                // The rating dialog is offered on each close until RateUsUtil reports rating done.
                if (!RateUsUtil.isRatingDone()) {
                    RateUsUtil.showDialog();
                }
                break;
        }
    }

    /// <summary>
    /// Indexer assignment replaces an earlier button under the same key instead of throwing.
    /// </summary>
    public void addButton(string name, ButtonScript button)
    {
        buttons[name] = button;
    }

    /// <summary>
    /// Reading a missing key throws, so callers run getComponentStatus first, which inserts false.
    /// </summary>
    void changeComponentStatus(string componentName)
    {
        componentsStatus[componentName] = !componentsStatus[componentName];
    }

    /// <summary>
    /// Unknown effects count as off and are stored as false, so later toggles find the key.
    /// </summary>
    bool getComponentStatus(string componentName)
    {
        if (componentsStatus.ContainsKey(componentName))
        {
            return componentsStatus[componentName];
        }    
       
        componentsStatus[componentName] = false;
        return false;   
    }


    //WEATHER
    void generateWeatherAction(string name)
    {
        // Clearing the click here stops scripts polling later in the frame from seeing it.
        InputManager.clickedButton = null;
        SoundEffects.playSound(SoundEffects.instance.button1);

        // The state is read before the flip, so it describes what is on screen now.
        if (getComponentStatus("Weather"+name))
        {  
            EffectsController.instance.removeWeatherEffect(name);
        } 
        else
        {
            EffectsController.instance.applyWeatherEffect(name);
        }

        changeComponentStatus("Weather" + name);
        // Looks up the button by the bare name, matching an object named "SettingsPopup_Rain"; a
        // missing key throws.
        buttons[name].click(getComponentStatus("Weather" + name));

        // Event names look like "effect_weather_Rain".
        NativeController.trackEvent("effect_weather_"+name);
    }

    //SOUND
    void generateSoundAction(string name)
    {
        InputManager.clickedButton = null;
        SoundEffects.playSound(SoundEffects.instance.button1);

        if (getComponentStatus("Sound" + name))
        {
            EffectsController.instance.removeSoundEffect(name);
        }
        else
        {
            EffectsController.instance.applySoundEffect(name);
        }

        changeComponentStatus("Sound" + name);
        // The button key "SoundWind" matches an object named "SettingsPopup_SoundWind".
        buttons["Sound" + name].click(getComponentStatus("Sound" + name));

        // Event names look like "effect_sound_Wind".
        NativeController.trackEvent("effect_sound_" + name);
    }

    //CAMERA EFFECTS
    void generateComponentAction<T>(string name) where T : Component {
        InputManager.clickedButton = null;
        SoundEffects.playSound(SoundEffects.instance.button1);

        if (getComponentStatus(name))
        {
            // Removal destroys the first component of type T on each camera.
            EffectsController.instance.removeCameraEffect<T>();
        }
        else
        {
            // Applying adds the component to every camera, and the next click of the same button
            // removes it.
            EffectsController.instance.applyCameraEffect<T>();
        }

        changeComponentStatus(name);
        buttons[name].click(getComponentStatus(name));

        // Event names look like "effect_image_Wiggle".
        NativeController.trackEvent("effect_image_" + name);
	}
}
