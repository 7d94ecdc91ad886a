/*
 * Keeps its GameObject alive across scene loads once Start runs.
 */
using UnityEngine;

public class Main_DontDes : MonoBehaviour {




	void Start () {
		DontDestroyOnLoad(this);
	}
}
