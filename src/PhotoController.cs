using System.IO;
using UnityEngine;

public class PhotoController : MonoBehaviour
{
    public static PhotoController instance;

    private string lastPhotoPath;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Captures the screen to a new file in the persistent data path and keeps it as the last photo.
    /// </summary>
    public void takePicture()
    {
        string fileName = "Photo_" + System.DateTime.Now.Ticks + ".png";
        ScreenCapture.CaptureScreenshot(fileName);
        lastPhotoPath = Path.Combine(Application.persistentDataPath, fileName);
    }

    public void shareScreenshot()
    {
        NativeController.share(lastPhotoPath);
    }

    public void openGallery()
    {
        NativeController.openGallery();
    }
}
