using UnityEngine;

/// <summary>
/// Shows the phone's camera on this object's renderer.
/// </summary>
public class WebCameraScript : MonoBehaviour
{
    private static WebCamTexture webCamTexture;

    void Start()
    {
        webCamTexture = new WebCamTexture();
        GetComponent<Renderer>().material.mainTexture = webCamTexture;
        webCamTexture.Play();
    }

    public static void release()
    {
        webCamTexture.Stop();
    }
}
