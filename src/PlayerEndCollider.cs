/*
 * When the player reaches the Flag while playing, stops the walk animation and holds state 8 for 3
 * seconds before setting 10, which triggers GameScript's clear rewards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerEndCollider : MonoBehaviour{

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag=="Flag"){
			cleargame();
		}
		
	}

	void cleargame(){
		// The coroutine sets state 8 immediately, so this check fails on later flag contacts.
		if (GameScript.Game_State == 0) {
			StartCoroutine ("WaitClearGame");
			PlayerMoveScript.instance.PlayerAni.SetBool ("walk", false);
				}
	}

	IEnumerator WaitClearGame(){
		GameScript.Game_State = 8;
		yield return new WaitForSeconds (3.0F);
		GameScript.Game_State = 10;
	}

}
