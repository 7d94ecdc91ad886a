/*
 * Runs the equipment screen with three tabs: weapons, armour and potions. Weapons live in two
 * parallel 60-slot arrays in saved game data, and slot 0 is the equipped one. Buttons let the
 * player equip, sell, break or upgrade the selected weapon, or upgrade one of eight armour pieces
 * for gold. Each action reloads game data, changes it, saves it and then redraws the labels
 * through SelectSword or SetUI_1. Update only turns panels on and off from the state integers, so
 * a button handler just sets a state and the next frame shows it.
 */
using UnityEngine;
using System.Collections;

public class Weapon_Script : MonoBehaviour {

    public UISprite[] Sprite_S_Star = new UISprite[5];
	public int weapon_upgrade_max;

    //tap
    public GameObject UI_WEAPON;
    public GameObject UI_EQUIPMENT;
    public GameObject UI_POTION;
    public UISprite[] SPRITE_TOPBTN;
    
    /// <summary>
    /// Selected tab: 0 is weapons, 1 is equipment, 2 is potions. SETUI reads it every frame.
    /// </summary>
    private int WS_STATE = 0;

    //UI_WEAPON
    public GameObject[] UI_S_INVEN;
    /// <summary>
    /// Page of the weapon inventory that is shown. Btn_Left and Btn_Right keep it between 0 and
    /// UI_S_INVEN.Length - 1.
    /// </summary>
    private int WS_S_STATE = 0;

    /// <summary>
    /// 0 shows the main weapon panel and 1 shows the sell popup, as SETUI_Sword_Sell applies each
    /// frame.
    /// </summary>
    private int WS_S_SELL_STATE = 0;

    //SellPopup
    private int SeletedSword = 0;
    public UILabel Label_Index_S;

    public GameObject UI_ALL;
    public GameObject UI_POPUP_SELL;

    public UISprite Sprite_S_S_Img;
    public UILabel Label_S_S_Name;
    public UILabel Label_S_S_Plus;
    public UILabel Label_S_S_Damage;
    public UILabel Label_S_S_Atspeed;

    /// <summary>
    /// Sell price of the shown weapon, recomputed by SelectedSwordData.
    /// </summary>
    private int Price_Sell = 0;
    public UILabel Label_S_S_Price;

    /// <summary>
    /// Gold cost of the next weapon upgrade, recomputed by SelectedSwordData for the shown weapon.
    /// </summary>
    private int Price_Upgrade = 0;
    //UI_S
    public UILabel Label_S_Name;
    public UILabel Label_S_Plus;
    public UILabel Label_S_Damage;
    public UILabel Label_S_Atspeed;
    public UILabel Label_S_U_Damage_;
    public UILabel Label_S_U_Damage_up;
    public UILabel Label_S_U_Price;

    public UILabel Label_S_Sp;

    public UISprite Sprite_S_Img;

    public GameObject BTN_S_SELECT;
    public GameObject BTN_S_SELL;
    public GameObject BTN_S_UPGRADE;
    public GameObject BTN_S_ADVANCE;
    public GameObject BTN_S_UPGRADE_MAX;
    public GameObject UI_S_SELECTED;
    public UILabel Label_S_Dps;

       
    public UILabel Label_UpgradePrice;


    //UI_EQUIPMENT
    public UISprite[] Sprite_AmmoSelect;
    /// <summary>
    /// Index of the selected armour piece, from 0 to 7. It indexes Ammo_Lv, Max_SpriteImg,
    /// Sprite_AmmoSelect and FX_UPGRADE_ARMOR.
    /// </summary>
    private int Ammo_State = 0;

    public UILabel Label_A_DF;
    public UILabel Label_A_HP;
    public UILabel Label_A_MF;
    public UILabel Label_Plus;
    public UILabel Label_ItemName;
    
    /// <summary>
    /// Gold cost of the next upgrade of the selected armour piece, taken from DataGetAmmo in
    /// SetUI_1.
    /// </summary>
    int Upgrade_Price = 0;
    public GameObject ALLABILITYOB;

    
    public GameObject BTN_UPGRADE_ARMOR;

    public UISprite[] Sprite_Armor_Array = new UISprite[8];
    /// <summary>
    /// Highest image number for each armour piece. Higher levels keep showing this image.
    /// </summary>
    public int[] Max_SpriteImg = new int[8];
    public UISprite Sprite_Armor1;
    public UISprite Sprite_Armor2;

    public int[] Ammo_Lv = new int[10];

    private int Dps_Int;

    /// <summary>
    /// Scratch copies of the 60 inventory slots that CheckArray_Sword fills while the order is
    /// being changed.
    /// </summary>
    private int[] instance_index = new int[60];
    private int[] instance_plus = new int[60];

    /// <summary>
    /// Grade of the weapon being broken, used to look up the key reward.
    /// </summary>
    private int SelectedWeaponGrade;
    /// <summary>
    /// Grade of the weapon last shown by SelectedSwordData. toadvance uses it to choose a weapon of
    /// the next grade.
    /// </summary>
    private int SelectedWeaponGrade2;
    public GameObject WEAPONDRAWOB;

    /// <summary>
    /// Lock for upgrading and advancing. The WaitUpgrade coroutines clear it for 1 to 1.5 seconds
    /// so repeated taps do nothing while the effect plays.
    /// </summary>
    bool UpgradeBool = false;
    public ParticleSystem FX_UPGRADE;
    public ParticleSystem[] FX_UPGRADE_ARMOR;
    // Use this for initialization
    void Start () {
        UpgradeBool = true;

        SelectedWeaponGrade = 0;
        SelectedWeaponGrade2 = 0;
        Price_Upgrade = 0;
        WS_STATE = 0;

        //UI_WEAPON;
        WS_S_STATE = 0;

        WS_S_SELL_STATE = 0;

        //SellPopup

        SeletedSword = 0;
        // Shows the weapon in slot 0 first. SelectSword ignores an empty slot, so an empty
        // inventory leaves the labels as they are.
        SelectSword(SeletedSword);


        //UI_EQUIPMENT

        Ammo_Lv = Singleton<DataManager>.Instance.gameData.AmmoLv;
        Ammo_State = 0;
        SetUI_1();

        FrameManager.instance.SetFrame();
    }

    /// <summary>
    /// Equips the selected weapon by moving it to slot 0. The weapons before it each shift down by
    /// one; the ones after keep their slots. Example: [A,B,C,D] with C selected becomes [C,A,B,D].
    /// </summary>
    void SetInvenArray()
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);

        // Reloads saved data first so the shuffle starts from what is stored.
        Singleton<DataManager>.Instance.LoadData();

        int ins_ss_int = SeletedSword;
        int ins_Sword_num = Singleton<DataManager>.Instance.gameData.Sword_Index[SeletedSword];
        int ins_Plus_num = Singleton<DataManager>.Instance.gameData.Sword_Plus[SeletedSword];

        // Clears the scratch arrays so slot 0 starts empty before the selected weapon is written
        // into it.
        for(int i = 0; i < 60; i++)
        {
            instance_index[i] = 0;
            instance_plus[i] = 0;
        }

        CheckArray_Sword(ins_ss_int);

        instance_index[0] = ins_Sword_num;
        instance_plus[0] = ins_Plus_num;

        for(int i = 0; i < 60; i++)
        {
            Singleton<DataManager>.Instance.gameData.Sword_Index[i] = instance_index[i];
            Singleton<DataManager>.Instance.gameData.Sword_Plus[i] = instance_plus[i];
        }

        
        // This first call uses the Weapon_Database lists from before GetDataSword; the second call
        // below runs after it, so the panel shows slot 0 from the new order.
        SelectSword(0);
        

        Weapon_Database.instance.GetDataSword();
        Singleton<DataManager>.Instance.SaveData();

        SelectSword(0);

        WS_S_STATE = 0;
    }

    /// <summary>
    /// Removes the selected weapon from the inventory and closes the gap. Later weapons move up one
    /// slot and slot 59 is emptied. Example: [A,B,C,D] with C selected becomes [A,B,D,…,0]. The
    /// caller must load data and add its reward first, because this method saves.
    /// </summary>
    void SetSellArray()
    {
        // After this call, instance slots 1..n hold the inventory with the selected weapon taken
        // out, so copying slot i+1 into slot i leaves the list without it.
        CheckArray_Sword(SeletedSword);

        for(int i = 0; i < 59; i++)
        {
            Singleton<DataManager>.Instance.gameData.Sword_Index[i] = instance_index[i+1];
            Singleton<DataManager>.Instance.gameData.Sword_Plus[i] = instance_plus[i+1];
        }

        Singleton<DataManager>.Instance.gameData.Sword_Index[59] = 0;
        Singleton<DataManager>.Instance.gameData.Sword_Plus[59] = 0;


        SelectSword(0);

        Weapon_Database.instance.GetDataSword();
        // This save also stores the gold or keys that the caller added before calling.
        Singleton<DataManager>.Instance.SaveData();

        SelectSword(0);

        WS_S_STATE = 0;
    }

    /// <summary>
    /// Fills the scratch arrays with the inventory minus slot exceptnum. Slots 0..exceptnum-1 move
    /// into slots 1..exceptnum, and the second loop then overwrites slot exceptnum+1 and above with
    /// their original values. Example for exceptnum 2 and [A,B,C,D,E]: the result is [_,A,B,D,E].
    /// Slot 0 keeps whatever it held before.
    /// </summary>
    void CheckArray_Sword(int exceptnum)
    {
        for(int i = 0; i <= exceptnum; i++)
        {
            // Stops the write at slot 60, which does not exist, when exceptnum is 59.
            if(i != 59)
            {
                instance_index[i + 1] = Singleton<DataManager>.Instance.gameData.Sword_Index[i];
                instance_plus[i + 1] = Singleton<DataManager>.Instance.gameData.Sword_Plus[i];
            }
        }

        for(int i = exceptnum+1; i < 60; i++)
        {
            instance_index[i] = Singleton<DataManager>.Instance.gameData.Sword_Index[i];
            instance_plus[i] = Singleton<DataManager>.Instance.gameData.Sword_Plus[i];
        }
    }

    /// <summary>
    /// Upgrades the selected weapon by one plus level for Price_Upgrade gold. The price is the one
    /// SelectedSwordData computed for the weapon now shown.
    /// </summary>
    void toupgrade_sword()
    {
        Singleton<DataManager>.Instance.LoadData();
        if (Singleton<DataManager>.Instance.gameData.gold >= Price_Upgrade)
        {
            // While WaitUpgrade is running, a second tap spends nothing and changes nothing.
            if (UpgradeBool)
            {
                Singleton<DataManager>.Instance.gameData.gold -= Price_Upgrade;

                Singleton<DataManager>.Instance.gameData.Sword_Plus[SeletedSword] += 1;

                Singleton<DataManager>.Instance.SaveData();
                Weapon_Database.instance.GetDataSword();

                // Redraws the panel so the labels and Price_Upgrade match the new plus level.
                SelectSword(SeletedSword);

                int ins_a0 = Singleton<DataManager>.Instance.gameData.Sword_Plus[SeletedSword];
                // The achievement fires only when the plus level becomes exactly 5.
                if(ins_a0 == 5)
                {
                    SocialManager.instance.AchieveEnd(11);
                }


                FX_UPGRADE.Play();
                // Locks upgrades for one second. The success message and sound come when the wait
                // ends.
                StartCoroutine("WaitUpgrade");
            }
            else
            {
                
            }
        }
        else
        {
            EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);

            string out_text = "" + DataTableManager.Instance.GetLanguageData(288);
            EffectManager.instance.SystemMessage(out_text, 6);
        }
    }

    /// <summary>
    /// Destroys the selected weapon and gives silver and gold keys according to its rarity.
    /// SetSellArray removes the weapon and saves the new key counts.
    /// </summary>
    void tobreak()
    {
        Singleton<DataManager>.Instance.LoadData();

        EffectManager.instance.AudioPlay(AUDIO.SOUND_CHECK);

        int ins_sword_num = Singleton<DataManager>.Instance.gameData.Sword_Index[SeletedSword];
        SelectedWeaponGrade = DataTableManager.Instance.refWeapon[ins_sword_num].ITEM_RARITY;

        // Element 0 is the s_key amount and element 1 is the g_key amount.
        int[] out_key = DataBaseScript.instance.DataGet_Key_Break(SelectedWeaponGrade);

        int upgrade_s_key = out_key[0];
        int upgrade_g_key = out_key[1];

        EffectManager.instance.SystemMessage_KeyGet(upgrade_s_key, upgrade_g_key);

        Singleton<DataManager>.Instance.gameData.s_key += upgrade_s_key;
        Singleton<DataManager>.Instance.gameData.g_key += upgrade_g_key;

        SetSellArray();

        WS_S_SELL_STATE = 0;
        Debug.Log("BREAK ITEM");
    }

    /// <summary>
    /// Sells the selected weapon for Price_Sell gold. The gold is added after LoadData so the save
    /// in SetSellArray keeps it.
    /// </summary>
    void SellItem()
    {
        Singleton<DataManager>.Instance.LoadData();

        EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);

        Singleton<DataManager>.Instance.gameData.gold +=  Price_Sell;
        EffectManager.instance.SystemMessage("GET " + Price_Sell + " GOLD", 0);

        SetSellArray();

        WS_S_SELL_STATE = 0;
        Debug.Log("SELL ITEM");

    }

    /// <summary>
    /// Opens the sell popup. SETUI_Sword_Sell shows it on the next Update.
    /// </summary>
    void tosell()
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);

        WS_S_SELL_STATE = 1;
    }

    /// <summary>
    /// Closes the sell popup and returns to the main weapon panel.
    /// </summary>
    void tox()
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);

        WS_S_SELL_STATE = 0;
    }

    void SelectSword_Btn(int ss_inst)
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
        SelectSword(ss_inst);
    }

    /// <summary>
    /// Changes the selection only if Weapon_Database holds a nonzero weapon number in that slot, so
    /// taps on empty slots are ignored.
    /// </summary>
    void SelectSword(int ss)
    {
        if(Weapon_Database.instance.SwordNum[ss] != 0){
            SeletedSword = ss;
            Weapon_Database.instance.SetSelect(SeletedSword);
            SelectedSwordData();
        }
	}

    /// <summary>
    /// Fills both the detail panel and the sell popup for the selected slot and computes
    /// Price_Upgrade, Price_Sell and the DPS value. It also sets which of the upgrade, max, select
    /// and sell buttons are visible.
    /// </summary>
    void SelectedSwordData()
    {
        int ins_num = Weapon_Database.instance.SwordNum[SeletedSword];
        int ins_plus = Weapon_Database.instance.Pluse[SeletedSword];

        float[] outdata = DataTableManager.Instance.GetWeaponData(ins_plus, ins_num);
        float ins_damage = outdata[0];
        float ins_speed = outdata[1];

        int ins_grade = DataTableManager.Instance.refWeapon[ins_num].ITEM_RARITY;
        SelectedWeaponGrade2 = ins_grade;

        string ins_name = DataTableManager.Instance.refWeapon[ins_num].ITEM_NAME;
        // The price grows with the square of the plus level, and the factor rises from 20 to 100
        // after +5. At grade 3: +2 costs 300 + 4·3·20 = 540, and +6 costs 300 + 36·3·100 = 11100.
        if(ins_plus <= 5)
        {
            Price_Upgrade = 100 * ins_grade + ins_plus * ins_plus * ins_grade * 20;
        }
        else
        {
            Price_Upgrade = 100 * ins_grade + ins_plus * ins_plus * ins_grade * 100;
        }

		// Grade 1 sells for 30, grade 2 for 230 and grade 3 for 30 + 4·200 = 830.
		Price_Sell = 30 + (ins_grade-1) * (ins_grade-1) * 200;

        Label_S_Name.text = "" + ins_name;
        Label_S_Plus.text = "+" + ins_plus;
        Label_S_Damage.text = "" + ins_damage;
        Label_S_Atspeed.text = "" + ins_speed;

        Label_S_U_Damage_.text = "" + ins_damage;
        // The "after upgrade" damage is looked up at plus + 1 for the same weapon number.
        Label_S_U_Damage_up.text = "" + DataTableManager.Instance.GetWeaponData(ins_plus+1, ins_num)[0];
        Label_S_U_Price.text = "" + Price_Upgrade;


        int item_type = DataTableManager.Instance.refWeapon[ins_num].ITME_TYPE;
        Label_S_Sp.text = "" + DataBaseScript.instance.Dataget_WeaponSpeacialText(item_type);

        // Item types 0 and 1 get white special text; every other type gets yellow.
        if(item_type == 0 || item_type == 1){
            Label_S_Sp.color = Color.white;
        }else{
            Label_S_Sp.color = Color.yellow;
        }




        
        Label_S_S_Price.text = "" + Price_Sell;
        Label_S_S_Name.text = "" + ins_name;
        Label_S_S_Plus.text = "+" + ins_plus;
        Label_S_S_Damage.text = "" + ins_damage;
        Label_S_S_Atspeed.text = "" + ins_speed;


        // Damage divided by speed, truncated to an int. For example, 50 and 0.5 give 100.
        Label_S_Dps.text = "" + (int)(ins_damage / ins_speed);
        Dps_Int = (int)(ins_damage / ins_speed);

        int spriteStarInt = DataTableManager.Instance.refWeapon[ins_num].ITEM_RARITY;

        // All five stars are reset to empty first; then the first "rarity" stars are filled.
        // Rarity must not be larger than the Sprite_S_Star array.
        for(int i = 0; i < 5; i++)
        {
            Sprite_S_Star[i].spriteName = "star_empty";
        }

        for(int i = 0; i < spriteStarInt; i++)
        {
            Sprite_S_Star[i].spriteName = "star_full";
        }

        

        // The weapon number is padded to three digits for the sprite name: 7 becomes WS007, 42
        // becomes WS042 and 123 becomes WS123. Numbers of 1000 or more leave the sprite unchanged.
        if(ins_num < 10)
        {
            Sprite_S_Img.spriteName = "WS00" + ins_num;
            Sprite_S_S_Img.spriteName = "WS00" + ins_num;
        }

        else if(ins_num >= 10 && ins_num < 100)
        {
            Sprite_S_Img.spriteName = "WS0" + ins_num;
            Sprite_S_S_Img.spriteName = "WS0" + ins_num;
        }
        else if(ins_num >= 100 && ins_num < 1000)
        {
            Sprite_S_Img.spriteName = "WS" + ins_num;
            Sprite_S_S_Img.spriteName = "WS" + ins_num;
        }


        // Slot 0 is already equipped, so it shows the "selected" marker in place of the select and
        // sell buttons.
        if(SeletedSword == 0)
        {
            BTN_S_SELECT.SetActive(false);
            BTN_S_SELL.SetActive(false);
            UI_S_SELECTED.SetActive(true);
        }
        else
        {
            BTN_S_SELECT.SetActive(true);
            BTN_S_SELL.SetActive(true);
            UI_S_SELECTED.SetActive(false);
        }

        // Below weapon_upgrade_max the upgrade button is shown. At the cap the max marker replaces
        // it, and the advance button is hidden whatever the grade.
        if (ins_plus < weapon_upgrade_max)
        {
            BTN_S_UPGRADE.SetActive(true);
            BTN_S_ADVANCE.SetActive(false);
            BTN_S_UPGRADE_MAX.SetActive(false);
            
        }
        else
        {
            BTN_S_UPGRADE_MAX.SetActive(true);
            BTN_S_UPGRADE.SetActive(false);
            if(ins_grade < 5)
            {
                BTN_S_ADVANCE.SetActive(false);
            }
            else
            {
                BTN_S_ADVANCE.SetActive(false);
            }
            
        }
        
        
    }
        
    /// <summary>
    /// Selects armour piece sa and redraws the armour panel.
    /// </summary>
    void SelectAmmo(int sa)
    {
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);

        Ammo_State = sa;
        SetUI_1();
    }

    /// <summary>
    /// Tints the selected armour button green and the rest white. It then shows the piece's level,
    /// name and the bonuses DataGetAmmo returns for that level. data[0..2] are defence, HP and a
    /// percentage stat, and data[3] is the upgrade price. The upgrade button is hidden once the
    /// level reaches MaxArmorUpgradeNumber.
    /// </summary>
    void SetUI_1()
    {
        for(int i =0; i < Sprite_AmmoSelect.Length; i++)
        {
            Sprite_AmmoSelect[i].color = Color.white;
        }

        Sprite_AmmoSelect[Ammo_State].color = Color.green;

        Label_Plus.text = "+" + Ammo_Lv[Ammo_State];
        Label_ItemName.text = "" + DataBaseScript.instance.DataGetAmmoName(Ammo_State);

        float[] data = DataBaseScript.instance.DataGetAmmo(Ammo_State, Ammo_Lv[Ammo_State]);

        Label_A_DF.text = "+" + (int)data[0];
        Label_A_HP.text = "+" + (int)data[1];
        Label_A_MF.text = "+" + (int)data[2] + "%";

        Upgrade_Price = (int)data[3];

        Label_UpgradePrice.text = "" + Upgrade_Price;

        ArmorImgSet();

        if(Ammo_Lv[Ammo_State] < DataBaseScript.instance.MaxArmorUpgradeNumber)
        {
            BTN_UPGRADE_ARMOR.SetActive(true);
        }
        else
        {
            BTN_UPGRADE_ARMOR.SetActive(false);
        }


    }

    /// <summary>
    /// Sets the image for each of the eight armour pieces. The image number is the level plus one,
    /// capped at Max_SpriteImg, padded to three digits and put after a two-letter code. Example:
    /// level 4 with max 6 gives 005, and level 7 with max 6 gives 006.
    /// </summary>
    void ArmorImgSet()
    {
        string[] img_conv = new string[10];

        for(int i = 0; i < 8; i++){
            int Data_num = Ammo_Lv[i] + 1;

            if(Data_num > Max_SpriteImg[i])
            {
                if(Max_SpriteImg[i] < 10)
                {
                    img_conv[i] = "00" + Max_SpriteImg[i].ToString();
                }
                else if(Max_SpriteImg[i] >= 10 && Max_SpriteImg[i] < 100)
                {
                    img_conv[i] = "0" + Max_SpriteImg[i].ToString();
                }
                else if(Max_SpriteImg[i] >= 100 && Max_SpriteImg[i] < 1000)
                {
                    img_conv[i] = Max_SpriteImg[i].ToString();
                }

            }
            else
            {
                if(Data_num < 10)
                {
                    img_conv[i] = "00" + Data_num.ToString();
                }
                else if(Data_num >= 10 && Data_num < 100)
                {
                    img_conv[i] = "0" + Data_num.ToString();
                }
                else if(Data_num >= 100 && Data_num < 1000)
                {
                    img_conv[i] = Data_num.ToString();
                }
            }            
        }

        
        string[] Sprite_AHead = new string[10];

        Sprite_AHead[0] = "AC" + img_conv[0];
        Sprite_AHead[1] = "HD" + img_conv[1];
        Sprite_AHead[2] = "NE" + img_conv[2];
        Sprite_AHead[3] = "GL" + img_conv[3];
        Sprite_AHead[4] = "AM" + img_conv[4];
        Sprite_AHead[5] = "SD" + img_conv[5];
        Sprite_AHead[6] = "PA" + img_conv[6];
        Sprite_AHead[7] = "SS" + img_conv[7];

        for(int i = 0; i < 8; i++)
        {
            Sprite_Armor_Array[i].spriteName = Sprite_AHead[i];
        }

        // Sprite_Armor1 shows the current image of the selected piece; Sprite_Armor2 shows the
        // image for the next level.
        Sprite_Armor1.spriteName = Sprite_AHead[Ammo_State];

        // If the next level would go past the image cap, the preview stays on the max image.
        // Example with max 6: level 5 gives 7 > 6, so the preview is 006; level 4 gives 5 + 1 =
        // 006.
        if(Ammo_Lv[Ammo_State]+2 > Max_SpriteImg[Ammo_State])
        {
            string max_img_conv = string.Empty;
            if(Max_SpriteImg[Ammo_State] < 10)
            {
                max_img_conv = "00" + Max_SpriteImg[Ammo_State].ToString();
            }
            else if(Max_SpriteImg[Ammo_State] >= 10 && Max_SpriteImg[Ammo_State] < 100)
            {
                max_img_conv = "0" + Max_SpriteImg[Ammo_State].ToString();
            }
            else if(Max_SpriteImg[Ammo_State] >= 100 && Max_SpriteImg[Ammo_State] < 1000)
            {
                max_img_conv = Max_SpriteImg[Ammo_State].ToString();
            }

            // Substring(0, 2) keeps the two-letter piece code and adds the padded image number.
            Sprite_Armor2.spriteName = Sprite_AHead[Ammo_State].Substring(0, 2) + max_img_conv;

        }
        else
        {
            int armor_instance_num = int.Parse(img_conv[Ammo_State]) + 1;

            string next_img_conv = string.Empty;
            if(armor_instance_num < 10)
            {
                next_img_conv = "00" + armor_instance_num.ToString();
            }
            else if(armor_instance_num >= 10 && armor_instance_num < 100)
            {
                next_img_conv = "0" + armor_instance_num.ToString();
            }
            else if(armor_instance_num >= 100 && armor_instance_num < 1000)
            {
                next_img_conv = armor_instance_num.ToString();
            }

            Sprite_Armor2.spriteName = Sprite_AHead[Ammo_State].Substring(0, 2) + next_img_conv;
        }
    }

    /// <summary>
    /// Upgrades the selected armour piece by one level if the player has Upgrade_Price gold. No
    /// lock is applied here, unlike the weapon upgrade.
    /// </summary>
    void toupgrade()
    {
        Singleton<DataManager>.Instance.LoadData();
        if(Singleton<DataManager>.Instance.gameData.gold >= Upgrade_Price)
        {
            Singleton<DataManager>.Instance.gameData.gold -= Upgrade_Price;

            Singleton<DataManager>.Instance.gameData.AmmoLv[Ammo_State] += 1;

            // Ammo_Lv is read again after the increment so SetUI_1 shows the new level and the
            // next price.
            Ammo_Lv = Singleton<DataManager>.Instance.gameData.AmmoLv;
            SetUI_1();

            Singleton<DataManager>.Instance.SaveData();


            EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);


            // Asks ALLABILITYOB to recompute abilities. DontRequireReceiver stops Unity from
            // logging an error when nothing handles CalAbilty.
            ALLABILITYOB.SendMessage("CalAbilty", SendMessageOptions.DontRequireReceiver);


            string out_text = "" + DataTableManager.Instance.GetLanguageData(287);
            EffectManager.instance.SystemMessage(out_text, 7);

            // Plays the effect for the upgraded piece. FX_UPGRADE_ARMOR needs an entry for every
            // armour index.
            FX_UPGRADE_ARMOR[Ammo_State].Play();
        }
        else
        {
            string out_text = "" + DataTableManager.Instance.GetLanguageData(288);
            EffectManager.instance.SystemMessage(out_text, 6);
            EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
        }
    }

    // Update is called once per frame
    void Update () {

        //UI SETTING
        SETUI();
        
    }

    /// <summary>
    /// Runs every frame. It resets the three tab tints, applies the sell-popup state, then turns on
    /// the panel for WS_STATE and tints its tab green. Only the weapon tab also updates its
    /// inventory pages. A WS_STATE outside 0..2 leaves every tint white and the panels as they
    /// were.
    /// </summary>
    void SETUI()
    {
        SPRITE_TOPBTN[0].color = Color.white;
        SPRITE_TOPBTN[1].color = Color.white;
        SPRITE_TOPBTN[2].color = Color.white;

        SETUI_Sword_Sell();

        switch(WS_STATE){
            case 0:
                //tap
                UI_WEAPON.SetActive(true);
                UI_EQUIPMENT.SetActive(false);
                UI_POTION.SetActive(false);
                SPRITE_TOPBTN[0].color = Color.green;
                //detailUi
                SETUI_Sword();

                break;
            case 1:
                UI_WEAPON.SetActive(false);
                UI_EQUIPMENT.SetActive(true);
                UI_POTION.SetActive(false);
                SPRITE_TOPBTN[1].color = Color.green;
                break;
            case 2:
                UI_WEAPON.SetActive(false);
                UI_EQUIPMENT.SetActive(false);
                UI_POTION.SetActive(true);
                SPRITE_TOPBTN[2].color = Color.green;
                break;
        }
    }

    void Btn_Right()
    {
        // Stops at the last page and plays the failure sound there.
        if(WS_S_STATE < (UI_S_INVEN.Length - 1))
        {
            WS_S_STATE += 1;
            EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
        }
        else
        {
            EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
        }
        
    }

    void Btn_Left()
    {
        if(WS_S_STATE > 0)
        {
            WS_S_STATE -= 1;
            EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
        }
        else
        {
            EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
        }
        
    }

    void SETUI_Sword_Sell()
    {
        switch(WS_S_SELL_STATE)
        {
            case 0:
                UI_ALL.SetActive(true);
                UI_POPUP_SELL.SetActive(false);
                break;
            
            case 1:
                UI_ALL.SetActive(false);
                UI_POPUP_SELL.SetActive(true);
                break;
            
            default:
                break;

        }
    }

    void SETUI_Sword()
    {
        // The label always shows five pages, and the switch below expects UI_S_INVEN to have at
        // least five entries.
        Label_Index_S.text = (WS_S_STATE+1) + "/5";
        switch(WS_S_STATE)
        {
            case 0:
                UI_S_INVEN[0].SetActive(true);
                UI_S_INVEN[1].SetActive(false);
                UI_S_INVEN[2].SetActive(false);
                UI_S_INVEN[3].SetActive(false);
                UI_S_INVEN[4].SetActive(false);
                break;
            
            case 1:
                UI_S_INVEN[0].SetActive(false);
                UI_S_INVEN[1].SetActive(true);
                UI_S_INVEN[2].SetActive(false);
                UI_S_INVEN[3].SetActive(false);
                UI_S_INVEN[4].SetActive(false);
                break;
            
            case 2:
                UI_S_INVEN[0].SetActive(false);
                UI_S_INVEN[1].SetActive(false);
                UI_S_INVEN[2].SetActive(true);
                UI_S_INVEN[3].SetActive(false);
                UI_S_INVEN[4].SetActive(false);
                break;
            
            case 3:
                UI_S_INVEN[0].SetActive(false);
                UI_S_INVEN[1].SetActive(false);
                UI_S_INVEN[2].SetActive(false);
                UI_S_INVEN[3].SetActive(true);
                UI_S_INVEN[4].SetActive(false);
                break;
            
            case 4:
                UI_S_INVEN[0].SetActive(false);
                UI_S_INVEN[1].SetActive(false);
                UI_S_INVEN[2].SetActive(false);
                UI_S_INVEN[3].SetActive(false);
                UI_S_INVEN[4].SetActive(true);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Switching tabs also closes the sell popup, so a new tab never opens with it showing.
    /// </summary>
    void SelectTap(int intst)
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);

        WS_S_SELL_STATE = 0;
        WS_STATE = intst;
    }

    /// <summary>
    /// Replaces the selected weapon with a weapon of the next grade, taken from
    /// SelectedWeaponGrade2, at +0. It then saves and spawns WEAPONDRAWOB to show the new weapon.
    /// </summary>
    void toadvance()
        {
            Singleton<DataManager>.Instance.LoadData();
            if(UpgradeBool)
            {                
                // StartCoroutine runs the coroutine up to its first yield at once, so UpgradeBool
                // is already false for the 1.5-second lockout.
                StartCoroutine("WaitUpgrade_Advance");
                int ins_ss_next_grade = DataBaseScript.instance.GetWeaponNumber_withGrade(SelectedWeaponGrade2+1);
                Singleton<DataManager>.Instance.gameData.Sword_Index[SeletedSword] = ins_ss_next_grade;
                Singleton<DataManager>.Instance.gameData.Sword_Plus[SeletedSword] = 0;
                Singleton<DataManager>.Instance.SaveData();

                GameObject switem = Instantiate(WEAPONDRAWOB) as GameObject;
                switem.SendMessage("SetWeapon", ins_ss_next_grade);

                Debug.Log("Draw Scroll iTEM = " + ins_ss_next_grade);

                Weapon_Database.instance.GetDataSword();

                SelectSword(SeletedSword);
                SetUI_1();
            }
        }

        /// <summary>
        /// Holds the upgrade lock for one second, then shows the success message and opens the lock
        /// again.
        /// </summary>
        IEnumerator WaitUpgrade()
        {
            UpgradeBool = false;

            yield return new WaitForSeconds(1.0f);

            EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);

            string out_text = "" + DataTableManager.Instance.GetLanguageData(287);
            EffectManager.instance.SystemMessage(out_text, 7);
            UpgradeBool = true;
            
        }

        IEnumerator WaitUpgrade_Advance()
        {
            UpgradeBool = false;
                yield return new WaitForSeconds(1.5f);
            UpgradeBool = true;
        }
}
