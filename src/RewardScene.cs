/*
 * Shows the ten saved reward entries on labels at Start and returns to BackScene on Escape. It
 * relies on RewardManager.instance already being set, for example by an earlier scene.
 */
using UnityEngine;

public class RewardScene : MonoBehaviour {
	private string[] REWARDSTRING=new string[10];
	public UILabel[] Label_Reard=new UILabel[10];
	public string BackScene;

	// Use this for initialization
	void Start () {
		SetUI();
	}
	void SetUI()
	{
		for(int i=0;i<10;i++)
		{
			REWARDSTRING[i]=RewardManager.instance.DebugText[i];
			Label_Reard[i].text=""+REWARDSTRING[i];
		}
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(BackScene);
		}
	}
	void Toback()
	{
		RewardManager.instance.ShowText=false;
	}
}
