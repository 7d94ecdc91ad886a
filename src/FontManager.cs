/*
 * Scene-wide font table whose Instance is set in Awake, before Start methods read it.
 */
using UnityEngine;
public class FontManager : MonoBehaviour {

	public static FontManager Instance;

	public Font[] Font_UI;
	
	void Awake()
	{
		Instance = this;
	}
	



}
