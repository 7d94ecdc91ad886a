/*
 * Sets its label's font from the saved language index and shows table entry CSVNUM wrapped between
 * the PRI and BACK strings.
 */
using UnityEngine;

public class Language_Csv_plus : MonoBehaviour {

	public string PRI;
	public string BACK;
	public int CSVNUM;
	
	// Use this for initialization
	void Start () {
		
		int F_LanguageNumber=PlayerPrefs.GetInt("Language");
		GetComponent<UILabel>().trueTypeFont=FontManager.Instance.Font_UI[F_LanguageNumber];
		GetComponent<UILabel>().text=PRI+DataTableManager.Instance.GetLanguageData(CSVNUM)+BACK;
		
	}
	
}
