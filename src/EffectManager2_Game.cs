/*
 * Sound player that publishes itself as instance in Start, so callers reaching it earlier get
 * null; PlaySFX plays the indexed clip once, only while "effectoff" is 0.
 */
using UnityEngine;

public class EffectManager2_Game : MonoBehaviour {


    public AudioClip[] SFXOb2;
    public static EffectManager2_Game instance;
    


    // Use this for initialization
    void Start () {
        instance = this;
    }

    public void PlaySFX(int Numb_SFX)
    {
        if(PlayerPrefs.GetInt("effectoff") == 0)
        GetComponent<AudioSource>().PlayOneShot(SFXOb2[Numb_SFX]);
    }
}
