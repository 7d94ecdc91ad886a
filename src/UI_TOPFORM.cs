/*
 * Shows the player's gold, gems and two key counts from DataManager on four labels.
 */
using UnityEngine;

public class UI_TOPFORM : MonoBehaviour {

	public UILabel LABEL_GOLD;
	public UILabel LABEL_GEM;
    public UILabel LABEL_S_KEY;
    public UILabel LABEL_G_KEY;

	// Update is called once per frame
	void Update () {
		// Refreshing every frame shows changes made by any script without needing a notification.
		SetUI ();
	}

	void SetUI(){
        LABEL_GOLD.text = "" + DataManager.Instance.gameData.gold;
        LABEL_GEM.text = "" + DataManager.Instance.gameData.gem;
        LABEL_S_KEY.text = "" + DataManager.Instance.gameData.s_key;
        LABEL_G_KEY.text = "" + DataManager.Instance.gameData.g_key;
	}
}
