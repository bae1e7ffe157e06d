/*
 * Plays its clip on each frame InputManager reports this object's name as clicked.
 */
using UnityEngine;

public class ClickSound : MonoBehaviour
{

    public AudioClip sound;

    void Update()
    {
        if (InputManager.clickedButton == gameObject.name)
        {
            SoundEffects.playSound(sound);
        }
    }


}
