/*
 * Asks the plugin for popup resources at Start, then shows the SpaceKey popup two seconds later.
 */
using UnityEngine;
using System.Collections;

public class Main_Popup : MonoBehaviour {
	public string SpaceKey;
	// Use this for initialization
	void Start () {

		IgaworksUnityPluginAOS.LiveOps.requestPopupResource();

		StartCoroutine("ShowPopup");
	}
	IEnumerator ShowPopup()
	{
		yield return new WaitForSeconds(2);
		IgaworksUnityPluginAOS.LiveOps.showPopUp(SpaceKey); 
	}
	
}
