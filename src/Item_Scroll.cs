/*
 * On touching the Player, sends GetScroll with Scroll_Rare, plays sound effect 2 and destroys the
 * pickup.
 */
using UnityEngine;

public class Item_Scroll : MonoBehaviour
{
	public int Scroll_Rare;
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag=="Player"){
			other.gameObject.SendMessage("GetScroll",Scroll_Rare,SendMessageOptions.DontRequireReceiver);
			EffectManager_Game.instance.PlaySFX(2);
			Destroy(this.gameObject);
		}
		
	}
}
