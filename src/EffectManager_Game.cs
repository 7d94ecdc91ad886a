/*
 * Shared store of effect and skill prefabs and sound clips, reached through instance, which is set
 * in Start; Bimob spawns hit effects from Effectob, and PlaySFX plays an indexed clip only while
 * "effectoff" is 0.
 */
using UnityEngine;

public class EffectManager_Game : MonoBehaviour {


    public GameObject[] Effectob;
    public GameObject[] Skillob;
    public GameObject[] S_Skillob;

    public AudioClip[] SFXOb;
    public static EffectManager_Game instance;
    


    // Use this for initialization
    void Start () {
        instance = this;
    }

    public void PlaySFX(int Numb_SFX)
    {
        if (PlayerPrefs.GetInt("effectoff") == 0)
            GetComponent<AudioSource>().PlayOneShot(SFXOb[Numb_SFX]);
    }

}
