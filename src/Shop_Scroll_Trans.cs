/*
 * Shows the four scroll counts from DataManager and lets the player trade ten scrolls of one tier
 * for one scroll of the next tier. The labels are refreshed on enable, on start and after each
 * successful trade.
 */
using UnityEngine;

public class Shop_Scroll_Trans : MonoBehaviour {

	public UILabel[] Label_Scroll;

	void OnEnable()
	{
		SetUISCROLL();
	}


	void SetUISCROLL()
	{
		// Label order is normal, magic, rare, unique, so the array needs four entries.
		Label_Scroll[0].text=""+Singleton<DataManager>.Instance.gameData.Scroll_Normal;
		Label_Scroll[1].text=""+Singleton<DataManager>.Instance.gameData.Scroll_Magic;
		Label_Scroll[2].text=""+Singleton<DataManager>.Instance.gameData.Scroll_Rare;
		Label_Scroll[3].text=""+Singleton<DataManager>.Instance.gameData.Scroll_Unique;

	}

	// Use this for initialization
	void Start () {
		
		SetUISCROLL();
		
	}

	/// <summary>
	/// S_Num names the source tier: 1 normal, 2 magic, 3 rare; any other value does nothing. Data
	/// is reloaded, checked, changed and saved, so 23 normal scrolls become 13 normal plus one
	/// magic. Having too few shows a language-table message and changes nothing.
	/// </summary>
	void BUY_SCROLL(int S_Num)
	{
		Singleton<DataManager>.Instance.LoadData();

		switch(S_Num)
		{
		case 1:
			if(Singleton<DataManager>.Instance.gameData.Scroll_Normal>=10)
			{
				Singleton<DataManager>.Instance.gameData.Scroll_Normal-=10;
				Singleton<DataManager>.Instance.gameData.Scroll_Magic+=1;
				Singleton<DataManager>.Instance.SaveData();
				EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
				EffectManager.instance.SystemMessage("GET SCROLL",1);

				SetUISCROLL();
			}
			else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string message=""+DataTableManager.Instance.GetLanguageData(293);
				EffectManager.instance.SystemMessage(message,6);
			}
			break;
		case 2:
			if(Singleton<DataManager>.Instance.gameData.Scroll_Magic>=10)
			{
				Singleton<DataManager>.Instance.gameData.Scroll_Magic-=10;
				Singleton<DataManager>.Instance.gameData.Scroll_Rare+=1;
				Singleton<DataManager>.Instance.SaveData();
				EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
				EffectManager.instance.SystemMessage("GET SCROLL",1);
				
				SetUISCROLL();
			}
			else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string message=""+DataTableManager.Instance.GetLanguageData(293);
				EffectManager.instance.SystemMessage(message,6);
			}
			break;
		case 3:
			if(Singleton<DataManager>.Instance.gameData.Scroll_Rare>=10)
			{
				Singleton<DataManager>.Instance.gameData.Scroll_Rare-=10;
				Singleton<DataManager>.Instance.gameData.Scroll_Unique+=1;
				Singleton<DataManager>.Instance.SaveData();
				EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
				EffectManager.instance.SystemMessage("GET SCROLL",1);
				
				SetUISCROLL();
			}
			else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string message=""+DataTableManager.Instance.GetLanguageData(293);
				EffectManager.instance.SystemMessage(message,6);
			}
			break;
		}
	}
}
