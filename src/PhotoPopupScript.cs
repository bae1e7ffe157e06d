/*
 * Screenshot popup buttons: share and gallery go to PhotoController, and close restores the
 * toolbar and hides this popup. Each case clears the click and plays button1.
 */
using UnityEngine;

public class PhotoPopupScript : MonoBehaviour
{

	// Update is called once per frame
	void Update ()
    {
	    switch (InputManager.clickedButton)
        {
	        case "PhotoPopup_ShareButton":
                    InputManager.clickedButton = null;
                    SoundEffects.playSound(SoundEffects.instance.button1);
                    PhotoController.instance.shareScreenshot();
                    break;
            case "PhotoPopup_GalleryButton":
                    InputManager.clickedButton = null;
                    SoundEffects.playSound(SoundEffects.instance.button1);
                    PhotoController.instance.openGallery();
                    break;
            case "PhotoPopup_CloseButton":
                    InputManager.clickedButton = null;
                    SoundEffects.playSound(SoundEffects.instance.button1);
                    
                    MenuController<GameUIController>.instance.ui.SetActive (true);
	                // Deactivating the popup stops its Update, so no further clicks are read here.
	                gameObject.SetActive (false);
	                // Each close passes 50f to NativeController.adsUtil.showInterstitial.
	                NativeController.adsUtil.showInterstitial(50f);
                    break;
        }
	}


}
