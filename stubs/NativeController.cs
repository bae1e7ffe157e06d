// Plain stand-in of the phone's native plugin: analytics, interstitial ads, the share sheet, the
// gallery, the screen recorder and the video player. Each call prints what the phone was asked to do.
using UnityEngine;

public class AdsUtil
{
    public void showInterstitial(float chance) => Debug.Log("ads: interstitial asked for (" + chance + ")");
}

public static class NativeController
{
    public static AdsUtil adsUtil = new AdsUtil();

    public static void trackEvent(string name) => Debug.Log("analytics: " + name);
    public static void share(string path) => Debug.Log("share sheet: " + path);
    public static void openGallery() => Debug.Log("gallery: opened");
    public static void startScreenRecording(string path) => Debug.Log("screen recorder: recording to " + path);
    public static void pauseScreenRecording() => Debug.Log("screen recorder: paused");
    public static void resumeScreenRecording() => Debug.Log("screen recorder: resumed");
    public static void stopScreenRecording() => Debug.Log("screen recorder: stopped");
    public static void playVideo(string path) => Debug.Log("video player: playing " + path);
}
