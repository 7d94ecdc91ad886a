/*
 * Shows a ten-weapon result. SetWeapon_10x forwards one weapon index to each of ten WEAPONOB
 * entries through their SetWeapon handler. A fixed 10-second coroutine then resets the shop's
 * WS_State to 0 and destroys this object.
 */
using UnityEngine;
using System.Collections;


public class Draw_Weapon_10X : MonoBehaviour {

	private float WaitTime_ = 10.0f; 
	
	public GameObject[] WEAPONOB;
	
	
	// Use this for initialization
	void Start () {
		StartCoroutine("DesThisOb");
		
	}
	void Update()
	{

	}
	
	
	IEnumerator DesThisOb()
	{
		yield return new WaitForSeconds(WaitTime_);
		Weapon_Shop.instance.WS_State = 0;
		Destroy(this.gameObject);
	}
	
	public void SetWeapon_10x(int[] getintarray)
	{
		// WEAPONOB and the input array both need at least ten entries; RequireReceiver logs an
		// error for any entry that has no SetWeapon method.
		for(int i = 0 ; i < 10 ; i++)
		{
			
			WEAPONOB[i].SendMessage("SetWeapon",getintarray[i],SendMessageOptions.RequireReceiver);
			
		}
		
		
	}
	
	private void Desthis()
	{
		Weapon_Shop.instance.WS_State = 0;
		Destroy(this.gameObject);
		
	}
}
