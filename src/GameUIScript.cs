/*
 * Dispatches clicks on the in-game toolbar by matching InputManager.clickedButton against button
 * names. Each case sets the field back to null first, so scripts polling later see no click. The
 * cases play a sound, log an analytics event, and call the photo, video, popup or scene-loading
 * code.
 */
using UnityEngine;

public class GameUIScript : MonoBehaviour {

	// Update is called once per frame
	void Update ()
    {
	    switch (InputManager.clickedButton)
        {
            case "SettingsButton":
                InputManager.clickedButton = null;
                NativeController.trackEvent("button_settings");
                MenuController<GameUIController>.instance.popups.settings.SetActive (true);
                SoundEffects.playSound(SoundEffects.instance.button1);
                break;

            case "OpenMainMenuButton":
                InputManager.clickedButton = null;
                
                // The web camera is released before the scene change that loadGunsPage starts a
                // second later.
                WebCameraScript.release();
                       
                NativeController.trackEvent("gun_open_guns");
                    
                MenuController<GameUIController>.instance.popups.loading.SetActive(true);
                SoundEffects.playSound(SoundEffects.instance.button1);
                   
                // Invoke calls by method name, so renaming loadGunsPage or loadGallery breaks
                // these delayed calls. The loading popup is activated a second before the async
                // load begins.
                Invoke("loadGunsPage", 1f);
                break;

            case "TakePhotoButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.photo);
                PhotoController.instance.takePicture();
                break;
            case "LastImageButton":
                InputManager.clickedButton = null;
                NativeController.trackEvent("button_last_image");
                SoundEffects.playSound(SoundEffects.instance.button4);
                // The toolbar is hidden while a popup is shown; the close buttons in
                // PhotoPopupScript and VideoPupupScript turn it back on.
                MenuController<GameUIController>.instance.ui.SetActive (false);
                MenuController<GameUIController>.instance.popups.screenshot.SetActive (true);
                
                break;
            case "LastVideoButton":
                InputManager.clickedButton = null;
                NativeController.trackEvent("button_last_video");
                SoundEffects.playSound(SoundEffects.instance.button4);

                MenuController<GameUIController>.instance.ui.SetActive (false);
                MenuController<GameUIController>.instance.popups.video.SetActive (true);
                
                break;
            // The video buttons only forward to VideoRecordController.instance, each after playing
            // its own sound.
            case "VideoStartButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button5);
                VideoRecordController.instance.startRecording();
                break;
            case "VideoStopButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button3);
                VideoRecordController.instance.stopRecording();
                break;
            case "VideoPauseButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button5);
                VideoRecordController.instance.pauseRecording();
                break;
            case "VideoResumeButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button5);
                VideoRecordController.instance.pauseRecording();
                break;

            case "GalleryButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button4);
                // The gallery opens after half a second via Invoke rather than at once.
                Invoke("loadGallery", 0.5f);
                break;
        }

	}

    private void loadGallery()
    {
        PhotoController.instance.openGallery();
    }

    private void loadGunsPage()
    {
        // Loads the menu scene named in GameSettings asynchronously.
        SceneLoaderScript.loadSceneAsync(GameSettings.mainMenuSceneName);
    }
}
