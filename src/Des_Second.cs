using UnityEngine;

public class Des_Second : MonoBehaviour {

    public float Des_Time;

	// Use this for initialization
	void Start () {
        Destroy(gameObject, Des_Time);
	}
}
