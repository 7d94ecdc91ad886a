/*
 * Shows one artifact result popup. Start picks a lifetime from the ITEMFAST preference, and a
 * coroutine destroys the object when that time ends. SetWeapon fills the name, colors, stars and
 * icon from the artifact table row for the given index, so the spawner must call it before the
 * timer runs out.
 */
using UnityEngine;
using System.Collections;

public class Draw_Artipact : MonoBehaviour {

	public UILabel Label_ItemName;
	public UISprite Sprite_Item;
	public UISprite Sprite_Glow;

	private int WeaponNumber = 0;
	public bool inweaponscene = false;

	public UISprite[] Sprite_Star = new UISprite[5];

	public UILabel Label_Dam,Label_Atspeed,Label_Dps;

	private float WaitTime_ = 0.0f;

	// Use this for initialization
	void Start () {
		// A missing ITEMFAST key reads as 0, so by default the popup stays 4 seconds; any other
		// stored value shortens it to 0.8 seconds.
		if(PlayerPrefs.GetInt("ITEMFAST") == 0)
		{
			WaitTime_ = 4.0f;
		}
		else 
		{
			WaitTime_ = 0.8f;
		}
		StartCoroutine("DesThisOb");
	}


	IEnumerator DesThisOb()
	{
		yield return new WaitForSeconds(WaitTime_);
		Destroy(this.gameObject);
	}
	

	public void SetWeapon(int weaponnum)
	{
		int RAR = DataTableManager.Instance.refArtifact[weaponnum].ITEM_RARITY;
		
		// Rarities 1 to 5 map to white, green, blue, yellow and red; any other value leaves the
		// colors as set in the scene.
		switch (RAR)
		{
		
		case 1:
			Label_ItemName.color = Color.white;
			Sprite_Glow.color = Color.white;
			break;
			
		case 2:
			Label_ItemName.color = Color.green;
			Sprite_Glow.color = Color.green;
			break;

		case 3:
			Label_ItemName.color = Color.blue;
			Sprite_Glow.color = Color.blue;
			
			break;
			
		case 4:
			Label_ItemName.color = Color.yellow;
			Sprite_Glow.color = Color.yellow;
			break;
			
		case 5:
			Label_ItemName.color = Color.red;
			Sprite_Glow.color = Color.red;
			
			break;
			
			
		}
		
		
		// Every star is reset to empty first, so a reused popup never keeps stars from an earlier,
		// higher rarity.
		for(int i = 0; i < 5 ; i++)
		{
			Sprite_Star[i].spriteName = "star_empty";
		}
		
		// Rarity is also the count of full stars, so rarity 3 fills stars 0 to 2 and leaves 3 and
		// 4 empty; rarity must be at most 5, the size of Sprite_Star.
		for(int i =0; i < RAR ; i++)
		{
			Sprite_Star[i].spriteName = "star_full";
		}
		Label_ItemName.text = ""+DataTableManager.Instance.refArtifact[weaponnum].ITEM_NAME;
		
		// The icon name is "AR" followed by the raw index, with no padding, so index 7 gives
		// "AR7".
		Sprite_Item.spriteName = "AR"+weaponnum;
		
		
	}
	
	
	
}
