/*
 * On touching the Player, sends GetPotion, plays sound effect 2 and destroys the pickup.
 */
using UnityEngine;

public class Item_Potion : MonoBehaviour
{

	public int Potion_Rare;
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag=="Player"){
			other.gameObject.SendMessage("GetPotion",SendMessageOptions.DontRequireReceiver);
			EffectManager_Game.instance.PlaySFX(2);
			Destroy(this.gameObject);
		}
		
	}
	
}
