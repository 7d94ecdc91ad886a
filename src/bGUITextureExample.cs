/*
 * Demo menu that loads the Menu scene and turns a state mode on or off. It sets StateMode and
 * PressedColorOnlyInState on the example button scripts and changes its own caption to match.
 */
using UnityEngine;

public class bGUITextureExample : MonoBehaviour {

	public bTouchButtonGUITextureExample[] ExampleScripts;
	
	public bTouchButtonGUITexture[] Scripts;
	
	private bool p;
	private string text = "State Mode: Off";
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(10, 10, 70, 30), "Menu"))
		{
			Application.LoadLevel("Menu");
		}
		
		if(GUI.Button(new Rect(10,50,150,30), text))
		{
			p = !p;
			UpdateScripts(p);
			if(p)
			{
				text = "State Mode: On";
			}
			else
			{
				text = "State Mode: Off";
			}
		}
	}
	
	void UpdateScripts(bool q)
	{
		// The two arrays are paired by index, so Scripts must be at least as long as
		// ExampleScripts.
		for(int i = 0; i<ExampleScripts.Length; i++)
		{
			ExampleScripts[i].StateMode = q;
			Scripts[i].PressedColorOnlyInState = q;
		}
	}
}
