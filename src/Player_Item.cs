/*
 * Starts the magnet pull for gold and gem pickups that enter this trigger. Each pickup's body is
 * made kinematic so physics stops moving it. Both tags need a Gold_mag component.
 */
using UnityEngine;

public class Player_Item : MonoBehaviour {

	private void OnTriggerEnter2D(Collider2D other)
  	{
     		if(other.tag == "Gold")
      		{
       		other.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
       		other.gameObject.GetComponent<Gold_mag>().magnet = true;
      		
      		}
      if(other.tag == "Gem")
      		{
       		other.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
       		other.gameObject.GetComponent<Gold_mag>().magnet = true;
      		
      		}
	}
}
