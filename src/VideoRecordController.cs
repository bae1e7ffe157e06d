/*
 * Wraps the native screen recorder. startRecording picks a tick-stamped mp4 path in the persistent
 * data path and records there, and stopRecording keeps that path as the last video, which
 * PlayLastVideo and ShareVideo pass on. Until the first stop, they pass null.
 */
using System.IO;
using UnityEngine;

public class VideoRecordController : MonoBehaviour
{
    public static VideoRecordController instance;

    private string recordingPath;
    private string lastVideoPath;
    private bool isPaused;

    void Awake()
    {
        instance = this;
    }

    public void startRecording()
    {
        isPaused = false;
        recordingPath = Path.Combine(Application.persistentDataPath, "Video_" + System.DateTime.Now.Ticks + ".mp4");
        NativeController.startScreenRecording(recordingPath);
    }

    /// <summary>
    /// Pauses, or resumes when paused: the Resume button calls this too.
    /// </summary>
    public void pauseRecording()
    {
        if (isPaused)
        {
            NativeController.resumeScreenRecording();
        }
        else
        {
            NativeController.pauseScreenRecording();
        }
        // Flips on every call and is cleared only by startRecording, so the pause and resume calls
        // alternate.
        isPaused = !isPaused;
    }

    public void stopRecording()
    {
        NativeController.stopScreenRecording();
        lastVideoPath = recordingPath;
    }

    public void PlayLastVideo()
    {
        NativeController.playVideo(lastVideoPath);
    }

    public void ShareVideo()
    {
        NativeController.share(lastVideoPath);
    }
}
