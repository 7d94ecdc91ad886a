/*
 * Sets its label's font from the saved language index and shows the language table entry at
 * CSVNUM.
 */
using UnityEngine;

public class Language_Set_Csv : MonoBehaviour {

	public int CSVNUM;
	
	// Use this for initialization
	void Start () {
		
		int F_LanguageNumber=PlayerPrefs.GetInt("Language");
		GetComponent<UILabel>().trueTypeFont=FontManager.Instance.Font_UI[F_LanguageNumber];
		GetComponent<UILabel>().text=""+DataTableManager.Instance.GetLanguageData(CSVNUM);
	}
	
}
