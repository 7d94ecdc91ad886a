/*
 * Holds the pickup and scroll prefabs that Item_Pot spawns through the static instance.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
	public GameObject[] ItemOb;
	public GameObject[] ScrollOb;

	public static ItemManager instance;
	// Use this for initialization
	void Start ()
	{
		instance = this;
	}
	

}
