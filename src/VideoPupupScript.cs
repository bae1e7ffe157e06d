/*
 * Video popup buttons: play and share go to VideoRecordController, gallery goes to
 * PhotoController, and close hides the popup and restores the toolbar. Each case clears the click
 * and plays button1.
 */
using UnityEngine;



public class VideoPupupScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
 
    }

    // Update is called once per frame
    void Update()
    {
        // Read each frame the popup is active; LastVideoButton in GameUIScript opens it.
        switch (InputManager.clickedButton)
        {
            case "VideoPopup_PlayButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button1);
                VideoRecordController.instance.PlayLastVideo();
                break;
            case "VideoPopup_ShareButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button1);
                VideoRecordController.instance.ShareVideo();
                break;
            case "VideoPopup_GalleryButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button1);
                PhotoController.instance.openGallery();
                break;
            case "VideoPopup_CloseButton":
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.button1);
                
                // Deactivating the popup stops its Update before the toolbar is shown again.
                gameObject.SetActive(false);
                MenuController<GameUIController>.instance.ui.SetActive(true);
                // Each close passes 50f to NativeController.adsUtil.showInterstitial.
                NativeController.adsUtil.showInterstitial(50f);
                break;
        }
    }
}
