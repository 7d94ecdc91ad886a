/*
 * Shows a promotional image fetched from a remote file service, then moves on to NEXTSCENE. Start
 * saves a language index, starts a 15-second timer that loads NEXTSCENE whatever happens,
 * downloads a JSON listing, picks one of six image and link pairs at random and loads that image
 * into uitexture. Any download error loads NEXTSCENE at once. intoad opens the chosen link and
 * exitbtn leaves early.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class opernurl : MonoBehaviour
{
	
	int lang;
	public bool Android_Game;
	public string server_get;
	public string server_get_ios;
	string uuid_img;
	string url_game;
	string severin;
	public UITexture uitexture;
	public string NEXTSCENE;

	/// <summary>
	/// Maps the system language to English 0, Korean 1, Japanese 2 or Chinese 3, defaulting to 0,
	/// and stores it under "Language", the key the label scripts use to pick a FontManager font.
	/// </summary>
	void CheckLanguage(){
		string language;
		language = Application.systemLanguage.ToString();

		if(language == "English"){
			lang = 0;
		}else if (language == "Korean"){
			lang = 1;
		}else if (language == "Japanese"){
			lang = 2;
		}else if (language == "Chinese"){
			lang = 3;
		}else{
			lang = 0;
		}
		
		PlayerPrefs.SetInt("Language",lang);
		
	}
	// Use this for initialization
	IEnumerator Start ()
	{

		print(Application.systemLanguage);
		CheckLanguage();

		// Started before the download, so the scene advances after 15 seconds even if a request
		// stalls.
		StartCoroutine("AUTO_NEXT");

		if (Android_Game == true) {
						severin = "https://api.baas.io/YOUR_ORG_ID/YOUR_APP_ID/file/" + server_get;
				} else {

						severin = "https://api.baas.io/YOUR_ORG_ID/YOUR_APP_ID/file/" + server_get_ios;
				}

			WWW www = new WWW (severin);		
			yield return www;
					
					if (www.error == null) 
					{

						var data_get = JSON.Parse (www.text);
						// The int Random.Range gives 0 to 5, one value per switch case.
						var Number_Random=Random.Range(0,6);
						switch(Number_Random){
						case 0: uuid_img = data_get["entities"][0]["UUID_IMG_1"];
							url_game = data_get["entities"][0]["URL_1"];break;
						case 1: uuid_img = data_get["entities"][0]["UUID_IMG_2"];
							url_game = data_get["entities"][0]["URL_2"];break;
						case 2: uuid_img = data_get["entities"][0]["UUID_IMG_3"];
							url_game = data_get["entities"][0]["URL_3"];break;
						case 3: uuid_img = data_get["entities"][0]["UUID_IMG_4"];
							url_game = data_get["entities"][0]["URL_4"];break;
						case 4: uuid_img = data_get["entities"][0]["UUID_IMG_5"];
							url_game = data_get["entities"][0]["URL_5"];break;
						case 5: uuid_img = data_get["entities"][0]["UUID_IMG_6"];
							url_game = data_get["entities"][0]["URL_6"];break;
						}
						
				WWW img_set = new WWW ("https://api.baas.io/YOUR_ORG_ID/YOUR_APP_ID/file/" + uuid_img + "/data");
				yield return img_set;

						if (img_set.error == null) {                        

					uitexture.mainTexture = img_set.texture;
				} else {
						Application.LoadLevel (NEXTSCENE);
				}
			} else {
				Application.LoadLevel (NEXTSCENE);
		}
	}

	IEnumerator AUTO_NEXT()
	{

		yield return new WaitForSeconds(15.0f);

		Application.LoadLevel(NEXTSCENE);

		Debug.Log("go next");
	}

	/// <summary>
	/// url_game is set only after the listing has parsed.
	/// </summary>
	void intoad(){


		Application.OpenURL(url_game);

	}

	void exitbtn(){


		Application.LoadLevel(NEXTSCENE);

	}

}
