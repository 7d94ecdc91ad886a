/*
 * Receives GETGOLD and GETGEM messages from Gold_mag, adds the amount to GameScript's run totals,
 * and plays the coin sound unless effectoff is set.
 */
using UnityEngine;

public class Item_Box : MonoBehaviour
{
	public AudioClip SFX_GETCOIN;

	void GETGOLD(int GetGoldNumber){
		GameScript.instance.GETGOLD += GetGoldNumber;
		if(PlayerPrefs.GetInt("effectoff")==0){
			GetComponent<AudioSource>().PlayOneShot(SFX_GETCOIN);
		}
	}
	void GETGEM(int GetGemNumber){
		GameScript.instance.GETGEM += GetGemNumber;
		if(PlayerPrefs.GetInt("effectoff")==0){
			GetComponent<AudioSource>().PlayOneShot(SFX_GETCOIN);
		}
	}
	void OnTriggerEnter2D(Collider2D other){
	}
}
