/*
 * When TestMode is on, forces the saved Language preference from the Inspector choice during
 * Awake, so scripts that read it in Start see the forced value.
 */
using UnityEngine;

public class Language_Test : MonoBehaviour {

	public bool TestMode;
	public enum TestMode_Language
	{
		English,
		Korean,
		Janpan,
		Chianese
	}
	public TestMode_Language Language_;
	void Awake () {
		if(TestMode)
		{

			// The enum order matches the stored numbers 0 to 3.
			switch(Language_)
			{
			case TestMode_Language.English://영어
				PlayerPrefs.SetInt("Language",0);
				
				break;
			case TestMode_Language.Korean://한국어
				PlayerPrefs.SetInt("Language",1);
				
				break;
			case TestMode_Language.Janpan:
				PlayerPrefs.SetInt("Language",2);
				
				break;
			case TestMode_Language.Chianese:
				PlayerPrefs.SetInt("Language",3);
				
				break;
				
			}
			
		}
	}
}
