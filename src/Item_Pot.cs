/*
 * Breaks a pot when GameScript forwards a tap. It spawns an effect, GetGold copies of the first
 * item prefab, and a NextPot in its place unless DestoryThis is set. It then rolls for a gem and
 * for a scroll of its Grade before destroying itself.
 */
using UnityEngine;

public class Item_Pot : MonoBehaviour
{

	public int Grade;
	public int GetGold;
	public GameObject NextPot;
	public int ScrollPersent;
	public int GemPersent;

	public bool DestoryThis;

	public void Break_Pot(){
		Instantiate (EffectManager_Game.instance.Effectob[7],transform.position,transform.rotation);
		for (int i=0; i <GetGold; i++) {
			Vector3 tmp_pos = new Vector3(Random.Range(-0.1f,0.1f),Random.Range(0.1f,0.3f),0);

			Instantiate(ItemManager.instance.ItemOb[0],transform.position+tmp_pos,transform.rotation);
		}
		if (DestoryThis == false) {
			Instantiate (NextPot, transform.position, transform.rotation);
		}

		// Random.Range(0,100) yields 0 to 99, so GemPersent 30 succeeds on 30 of 100 outcomes.
		// Scrolls roll the same way.
		if(Random.Range(0,100)<GemPersent){
			Vector3 tmp_pos = new Vector3(Random.Range(-0.1f,0.1f),Random.Range(0.1f,0.3f),0);
			
			Instantiate(ItemManager.instance.ItemOb[2],transform.position+tmp_pos,transform.rotation);

		}

		if(Random.Range(0,100)<ScrollPersent){
			Vector3 tmp_pos = new Vector3(Random.Range(-0.1f,0.1f),Random.Range(0.1f,0.3f),0);
			
			Instantiate(ItemManager.instance.ScrollOb[Grade],transform.position+tmp_pos,transform.rotation);

		}

	
		Destroy (this.gameObject);
	}



	
}
