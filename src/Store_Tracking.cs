/*
 * On start, reports a first-time-experience event to Adbrix, labeled with the selected store
 * enum's name.
 */
using UnityEngine;

public class Store_Tracking : MonoBehaviour {

	public STORE_ Store_Infor;

	public enum STORE_
	{
		GOOGLE_APPSTORE,
		NAVER_APPSTORE,
		AMAZON_APPSTORE,
		ONE_STROE,
		CHINA_STORE,
		MOOBANGO_STORE,
	}

	// Use this for initialization
	void Start () {
		IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(""+Store_Infor);
	}


}
