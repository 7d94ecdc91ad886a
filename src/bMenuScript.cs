/*
 * Every couple of seconds shows an example call on a GUIText, built from a random function name
 * and a random key. It also offers buttons that load the two example scenes.
 */
using UnityEngine;

public class bMenuScript : MonoBehaviour {

	public GUIText Text;
	
	public string[] Keys;
	
	public string[] Functions;
	
	private float savetime;
	
	private float random;
	
	void Update()
	{
		// savetime and random both start at 0, so the first text appears on the first frame.
		if(savetime + random < Time.time)
		{
			Text.text = "Example: \n" + Functions[Random.Range(0, Functions.Length)] +"("+Keys[Random.Range(0, Keys.Length)]+")";
			
			savetime = Time.time;
			// Random.Range with int arguments excludes the maximum, so the next change always
			// comes 2 seconds later.
			random = Random.Range(2, 3);
		}
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width / 1.5f, Screen.height / 2.5f, 120, 40), "Example Buttons"))
		{
			Application.LoadLevel("ExampleGUITexture");
		}	
		if(GUI.Button(new Rect(Screen.width / 1.5f, Screen.height / 1.5f, 120, 40), "Example Axes"))
		{
			Application.LoadLevel("Example2");
		}
	}
}
