using UnityEngine;

public class Attack_Trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){

		if (other.tag == "Enemy")
		{
			if (PlayerMoveScript.instance.Skilling == false)
			{
				PlayerMoveScript.instance.fire();
				gameObject.SetActive(false);
			}

		}
		
		
	}
	
}
