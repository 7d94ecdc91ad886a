/*
 * Sets the three skill-name labels and the three skill-text labels to the UI font for the language
 * stored in PlayerPrefs. It does this once at Start, indexing FontManager's Font_UI by that
 * number.
 */
using UnityEngine;

public class Character_Localize : MonoBehaviour {

	public UILabel[] Label_SkillName;
	public UILabel[] Label_SkillText;


	void Start ()
	{
		SetFont();
	}
	void SetFont()
	{
		int lannum = PlayerPrefs.GetInt("Language");
		Label_SkillName[0].trueTypeFont = FontManager.Instance.Font_UI[lannum];
		Label_SkillName[1].trueTypeFont = FontManager.Instance.Font_UI[lannum];
		Label_SkillName[2].trueTypeFont = FontManager.Instance.Font_UI[lannum];		
		Label_SkillText[0].trueTypeFont = FontManager.Instance.Font_UI[lannum];
		Label_SkillText[1].trueTypeFont = FontManager.Instance.Font_UI[lannum];
		Label_SkillText[2].trueTypeFont = FontManager.Instance.Font_UI[lannum];
	}
}
