using UnityEngine;

/// <summary>
/// The scene's clips, played one shot at a time on this object's AudioSource.
/// </summary>
public class SoundEffects : MonoBehaviour
{
    public static SoundEffects instance;

    public AudioClip button1;
    public AudioClip button2;
    public AudioClip button3;
    public AudioClip button4;
    public AudioClip button5;
    public AudioClip photo;

    void Awake()
    {
        instance = this;
    }

    public static void playSound(AudioClip clip)
    {
        instance.GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
