/*
 * Sets its label's font from the saved language index and shows the table entry at CSVNUM between
 * the F_AddString and B_AddString texts.
 */
using UnityEngine;

public class Language_Set_Csv_Add : MonoBehaviour {

	public int CSVNUM;
	public string F_AddString;
	public string B_AddString;
	
	// Use this for initialization
	void Start () {
		
		int F_LanguageNumber=PlayerPrefs.GetInt("Language");
		GetComponent<UILabel>().trueTypeFont=FontManager.Instance.Font_UI[F_LanguageNumber];
		GetComponent<UILabel>().text=F_AddString+DataTableManager.Instance.GetLanguageData(CSVNUM)+B_AddString;
	}
	
}
