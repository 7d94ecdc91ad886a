/*
 * At Start, sets this label's font from the saved Language preference using the shared font table,
 * which FontManager's Awake has already published if both are in the scene.
 */
using UnityEngine;



public class Language_JustFont : MonoBehaviour {

	public bool JUSTFONT;

	void Start () {





		// An unset preference reads as 0 and gets Font_UI[0]; 1 to 3 share Font_UI[1], 4 to 10
		// share Font_UI[4], and any other value keeps the label's current font.
		switch(PlayerPrefs.GetInt("Language"))
		{
		case 0://영어
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[0];
			
			break;
		case 1://한국어
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[1];
			
			break;
		case 2:
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[1];
			
			break;
		case 3:
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[1];
			
			break;
		case 4:
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[4];
			break;
		case 5:
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[4];
			break;
		case 6:
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[4];
			break;
		case 7:
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[4];
			break;
		case 8:
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[4];
			break;
		case 9:
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[4];
			break;
		case 10:
			GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[4];
			break;												
		}
	}
}
