using UnityEngine;

public class Attack_Trigger_Enemy : MonoBehaviour {

    public GameObject P_Ob;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){

		if (other.tag == "Player")
		{
			P_Ob.SendMessage("Attack", SendMessageOptions.DontRequireReceiver);
			gameObject.SetActive(false);
		}
		
		
	}
	
}
