/*
 * Moves a dropped gold or gem pickup toward the GoldFormPos object once magnetized, either by a
 * tap through GameScript or automatically after 3 seconds. On touching the Itembox it passes
 * GoldNum to Item_Box and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gold_mag : MonoBehaviour
{

	float timer;
	public bool magnet;
	GameObject playerob;
	Vector3 pos = new Vector3(0,0,0);
	public int GoldNum;
	public bool Gem_true;
	
	void Start(){
		playerob = GameObject.Find ("GoldFormPos");
		StartCoroutine ("WaitGetItme");

	}

	IEnumerator WaitGetItme(){
		yield return new WaitForSeconds(3);
		if(magnet==false){
			MagActive();
		}
	}
	
	void Update () {
		

		if(magnet==true){
			pos = playerob.transform.position;
			timer += Time.deltaTime;
			// Moves a quarter of the remaining gap each frame: 1 unit away becomes 0.75, then
			// 0.5625.
			transform.position = Vector3.Lerp(this.gameObject.transform.position, pos , 0.25f);
		}
		

	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		if(other.tag=="Itembox"){
			if(Gem_true==false){
				other.gameObject.SendMessage("GETGOLD",GoldNum,SendMessageOptions.DontRequireReceiver);
			}else{
				other.gameObject.SendMessage ("GETGEM",GoldNum,SendMessageOptions.DontRequireReceiver);
			}
			
			Destroy(this.gameObject);
		}
		
	}

	public void MagActive(){
		this.GetComponent<Rigidbody2D> ().isKinematic = true;
		magnet = true;
	}


}
