/*
 * Mutes the attached AudioSource on Awake whenever the saved "effectoff" preference is nonzero,
 * and leaves it audible when it is 0.
 */
using UnityEngine;

public class EFFECT_GAME : MonoBehaviour {

    AudioSource thisaudio;

    void Awake()
    {
        thisaudio = GetComponent<AudioSource>();
        
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            thisaudio.mute = false;
            
        }
        else
        {
            thisaudio.mute = true;
        }
    }
}
