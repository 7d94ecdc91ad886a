using UnityEngine;

public class ItemShop_Script : MonoBehaviour {
    /// <summary>
    /// Selected panel, 0 to 4; a new choice is not written back to ITEMSHOP.
    /// </summary>
    private int IS_State;

    public UnityEngine.GameObject UI_1;
    public UnityEngine.GameObject UI_2;
    public UnityEngine.GameObject UI_3;
    public UnityEngine.GameObject UI_4;
    public UnityEngine.GameObject UI_5;
    public UISprite SPRITE_UI_1;
    public UISprite SPRITE_UI_2;
    public UISprite SPRITE_UI_3;
    public UISprite SPRITE_UI_4;
    public UISprite SPRITE_UI_5;

    // Use this for initialization
    void Start () {
        
        // A missing preference reads as 0, so the first panel is shown by default.
        IS_State = PlayerPrefs.GetInt("ITEMSHOP");
        SetUI();
        FrameManager.instance.SetFrame();

    }

    // Update is called once per frame
    void Update () {
       
	}
   void SetUI()
    {
        // Values outside 0 to 4 match no case and leave every panel and tab color as it was.
        switch (IS_State)
        {
            case 0:
                UI_1.SetActive(true);
                UI_2.SetActive(false);
                UI_3.SetActive(false);
                UI_4.SetActive(false);
                UI_5.SetActive(false);
                SPRITE_UI_1.color = Color.green;
                SPRITE_UI_2.color = Color.white;
                SPRITE_UI_3.color = Color.white;
                SPRITE_UI_4.color = Color.white;
                SPRITE_UI_5.color = Color.white;

                break;
            case 1:
                UI_1.SetActive(false);
                UI_2.SetActive(true);
                UI_3.SetActive(false);
                UI_4.SetActive(false);
                UI_5.SetActive(false);
                SPRITE_UI_1.color = Color.white;
                SPRITE_UI_2.color = Color.green;
                SPRITE_UI_3.color = Color.white;
                SPRITE_UI_4.color = Color.white;
                SPRITE_UI_5.color = Color.white;
                break;
            case 2:
                UI_1.SetActive(false);
                UI_2.SetActive(false);
                UI_3.SetActive(true);
                UI_4.SetActive(false);
                UI_5.SetActive(false);
                SPRITE_UI_1.color = Color.white;
                SPRITE_UI_2.color = Color.white;
                SPRITE_UI_3.color = Color.green;
                SPRITE_UI_4.color = Color.white;
                SPRITE_UI_5.color = Color.white;
                break;
            case 3:
                UI_1.SetActive(false);
                UI_2.SetActive(false);
                UI_3.SetActive(false);
                UI_4.SetActive(true);
                UI_5.SetActive(false);
                SPRITE_UI_1.color = Color.white;
                SPRITE_UI_2.color = Color.white;
                SPRITE_UI_3.color = Color.white;
                SPRITE_UI_4.color = Color.green;
                SPRITE_UI_5.color = Color.white;
                break;
            case 4:
                UI_1.SetActive(false);
                UI_2.SetActive(false);
                UI_3.SetActive(false);
                UI_4.SetActive(false);
                UI_5.SetActive(true);
                SPRITE_UI_1.color = Color.white;
                SPRITE_UI_2.color = Color.white;
                SPRITE_UI_3.color = Color.white;
                SPRITE_UI_4.color = Color.white;
                SPRITE_UI_5.color = Color.green;
                break;


        }
    }
    /// <summary>
    /// For example, SelectBtn(2) while WS_State is 0 plays a click, activates UI_3 and turns
    /// SPRITE_UI_3 green.
    /// </summary>
    void SelectBtn(int i)
    {
        if (Weapon_Shop.instance.WS_State == 0)
        {
            EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
            IS_State = i;
            SetUI();
        }
    }
   
}
