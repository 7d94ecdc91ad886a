/*
 * Shows one weapon result popup. SetWeapon reads rarity, damage and attack speed from the weapon
 * table row, colors the name and glow by rarity, fills the stars, shows damage, attack speed and
 * damage per second, and reports an achievement for rarities 2 to 5. Unless bool_10x is set, Start
 * schedules self-destruction after 4 or 0.8 seconds depending on ITEMFAST. Outside the weapon
 * scene, that destruction also resets the shop's WS_State to 0.
 */
using UnityEngine;
using System.Collections;


public class Draw_Weapon : MonoBehaviour {

	public UILabel Label_ItemName;
	public UISprite Sprite_Item;
	public UISprite Sprite_Glow;

	private int WeaponNumber = 0;
	public bool inweaponscene = false;
	public bool bool_10x = false;
	public UISprite[] Sprite_Star = new UISprite[5];

	public UILabel Label_Dam,Label_Atspeed,Label_Dps;

	private float WaitTime_ = 0.0f; 

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("ITEMFAST") == 0)
		{
			WaitTime_ = 4.0f;
		}
		else 
		{
			WaitTime_ = 0.8f;
		}

		// Copies marked bool_10x start no timer, so this script never destroys them or touches
		// WS_State; Draw_Weapon_10X runs its own timer.
		if(!bool_10x) StartCoroutine("DesThisOb");
		
	}
	
	
	IEnumerator DesThisOb()
	{
		yield return new WaitForSeconds(WaitTime_);
		// The reset happens before Destroy and is skipped when inweaponscene is true.
		if(!inweaponscene) Weapon_Shop.instance.WS_State = 0;
		Destroy(this.gameObject);
	}
	
	public void SetWeapon(int weaponnum)
	{
		
			
		int RAR = DataTableManager.Instance.refWeapon[weaponnum].ITEM_RARITY;
		int Dam = DataTableManager.Instance.refWeapon[weaponnum].ITEM_DAMAGE;
		float At_Sp = DataTableManager.Instance.refWeapon[weaponnum].ITEM_ATSPEED;
		// Attack speed acts as seconds per attack here, so damage 30 with speed 1.5 gives 20 per
		// second; an int divided by a float yields a float.
		float Dps = Dam / At_Sp;
		string SpriteNum = string.Empty;
		// The index is padded to three digits: 7 gives "WS007", 42 gives "WS042" and 123 gives
		// "WS123"; 1000 or more leaves the name empty.
		if(weaponnum < 10)
			{
				SpriteNum = "WS00"+weaponnum;
			}
			else if(weaponnum >= 10 && weaponnum < 100)
			{
				SpriteNum = "WS0"+weaponnum;
			}
			else if(weaponnum >= 100 && weaponnum < 1000)
			{
				SpriteNum = "WS"+weaponnum;
			}
			
		switch (RAR)
		{
			
			case 1:
				Label_ItemName.color = Color.white;
				Sprite_Glow.color = Color.white;
				break;
				
		case 2:
				Label_ItemName.color = Color.green;
				Sprite_Glow.color = Color.green;
				// Rarities 2 to 5 each report achievement index rarity minus one every time such a
				// weapon is shown.
				SocialManager.instance.AchieveEnd(1);
				break;

		case 3:
				Label_ItemName.color = Color.blue;
				Sprite_Glow.color = Color.blue;
				SocialManager.instance.AchieveEnd(2);
				break;
				
		case 4:
				Label_ItemName.color = Color.yellow;
				Sprite_Glow.color = Color.yellow;
				SocialManager.instance.AchieveEnd(3);
				break;
				
		case 5:
				Label_ItemName.color = Color.red;
				Sprite_Glow.color = Color.red;
				SocialManager.instance.AchieveEnd(4);
				break;
				

		}
		
		
			for(int i = 0; i < 5 ; i++)
			{
				Sprite_Star[i].spriteName = "star_empty";
			}
			
			for(int i =0; i < RAR ; i++)
			{
				Sprite_Star[i].spriteName = "star_full";
			}
			Label_ItemName.text = ""+DataTableManager.Instance.refWeapon[weaponnum].ITEM_NAME;
			
			Sprite_Item.spriteName = SpriteNum;
			Label_Dam.text = ""+Dam;
			Label_Atspeed.text = ""+At_Sp;
			// The cast truncates, so 20.9 is shown as 20.
			Label_Dps.text = ""+(int)Dps;
			
	}
	
	
	
}
