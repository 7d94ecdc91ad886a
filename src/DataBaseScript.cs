/*
 * Holds tuning limits and hard-coded game rules on a persistent singleton, and answers stat,
 * price, text and loot queries for other scripts. Most methods combine DataTableManager tables
 * with the saved gameData from DataManager. PlayerAbilityGet sums the eight ammo upgrades and the
 * first sword slot, and DataGetArtipackMix sums the three equipped artifacts. The purchase rolls
 * add index 6 of both results into a luck bonus, pick a rarity band, and then draw a random item
 * of that rarity. The static instance is only set in Start, so calls made through it need Start to
 * have run first.
 */
using UnityEngine;

// Database Script
public class DataBaseScript : MonoBehaviour {

	/// <summary>
	/// Assigned in Start; the purchase methods call back through this field rather than this, so it
	/// must already be set when they run.
	/// </summary>
	public static DataBaseScript instance;
	
	/// <summary>
	/// Exclusive upper bound for the random weapon draw in GetWeaponNumber_withGrade; index 0 is
	/// never drawn.
	/// </summary>
	public int MaxWeaponNumber;
	/// <summary>
	/// Exclusive upper bound for the random artifact draw in GETARTIPACK_GRADE; index 0 is never
	/// drawn.
	/// </summary>
	public int MaxArtifactNumber;
	public int MaxArtifactLv;
	
	public int MaxGetGold;

	public int MaxArmorUpgradeNumber;

	public int MaxLv_Weapon;
	
	public int MaxStage;

	// HERO NAME 
	public string[] HeroName;
	void Start ()
	{
		// Keeps this object alive across scene loads, so the static instance keeps pointing at a
		// live component.
		DontDestroyOnLoad (this);
		instance = this;
	}

	/// <summary>
	/// Entries 0 and 1 give text 49 alone. Any other entry gives text 237, then the name text found
	/// through WS_CSV, then text 238, then WS_PERSENT followed by a percent sign.
	/// </summary>
	public string Dataget_WeaponSpeacialText(int sp_num_)
	{
		string showstring = "";
		string Dsp0 = DataTableManager.Instance.GetLanguageData(237) + " ";
		string Dsp1 = " " + DataTableManager.Instance.GetLanguageData(238);
		// This is built before the branch, so refWeaponSkill must hold an entry for every sp_num_
		// passed in, including 0 and 1.
		string Dsp2 = " " + DataTableManager.Instance.refWeaponSkill[sp_num_].WS_PERSENT + "%";

		if(sp_num_ == 0 || sp_num_ == 1)
		{
			showstring = "" + DataTableManager.Instance.GetLanguageData(49);
		}else
		{
			int type_name_number = DataTableManager.Instance.refWeaponSkill[sp_num_].WS_CSV;
			showstring = Dsp0 
				+ DataTableManager.Instance.GetLanguageData(type_name_number) 
				+ Dsp1 
				+ Dsp2;
		}
	
		return showstring;
	}

	/// <summary>
	/// Returns {WS_SKILLNUM, WS_PERSENT} for the weapon type; types 0 and 1 return {0, 0} without
	/// reading the table.
	/// </summary>
	public int[] Dataget_WeaponSkill(int weapontype_)
	{
		int[] sp = new int[2];
			sp[0] = 0;
			sp[1] = 0;

		if(weapontype_ == 0 || weapontype_ == 1)
		{
			sp[0] = 0;
			sp[1] = 0;
		}
		else
		{
			sp[0] = DataTableManager.Instance.refWeaponSkill[weapontype_].WS_SKILLNUM;
			sp[1] = DataTableManager.Instance.refWeaponSkill[weapontype_].WS_PERSENT;
		}

		return sp;
	}

	// 캐릭터별 3가지 스킬번호 전환
	public int[] PlayerCharacterSkillGet(int CharNum)
	{
		// Each slot holds a skill number understood by PlayerSkillText and PlayerSkillCooldown,
		// and 0 means the slot is empty. Character 0 has one skill, character 1 has two, and any
		// CharNum outside 0–8 returns all zeros.
		int[] PlayerSkillNum = new int[3];
		
		// Fire Witch (불마녀)
		if(CharNum == 0)
		{
			PlayerSkillNum[0] = 1;
			PlayerSkillNum[1] = 0;
			PlayerSkillNum[2] = 0;
		}
		// Eleta (린필드 강도)
		else if(CharNum == 1)
		{
			PlayerSkillNum[0] = 2;
			PlayerSkillNum[1] = 10;
			PlayerSkillNum[2] = 0;
		}
		// Gerward (제라드 창병)
		else if(CharNum == 2)
		{
			PlayerSkillNum[0] = 3;
			PlayerSkillNum[1] = 11;
			PlayerSkillNum[2] = 19;
		}
		// Claith (하라클 대장장이)
		else if(CharNum == 3)
		{
			PlayerSkillNum[0] = 4;
			PlayerSkillNum[1] = 12;
			PlayerSkillNum[2] = 20;
		}
		// Zack (자하드 고블린)
		else if(CharNum == 4)
		{
			PlayerSkillNum[0] = 5;
			PlayerSkillNum[1] = 13;
			PlayerSkillNum[2] = 21;
		}
		// Banana (바나나부대장)
		else if(CharNum == 5)
		{
			PlayerSkillNum[0] = 6;
			PlayerSkillNum[1] = 14;
			PlayerSkillNum[2] = 22;
		}
		// Hangel (강철 거울 후예)
		else if(CharNum == 6)
		{
			PlayerSkillNum[0] = 7;
			PlayerSkillNum[1] = 15;
			PlayerSkillNum[2] = 23;
		}
		// Kurz (서펜타인)
		else if(CharNum == 7)
		{
			PlayerSkillNum[0] = 8;
			PlayerSkillNum[1] = 16;
			PlayerSkillNum[2] = 24;
		}

		// Wizerd
		else if(CharNum == 8) // 20160128 Add Wizard
		{
			PlayerSkillNum[0] = 26;
			PlayerSkillNum[1] = 27;
			PlayerSkillNum[2] = 28;
		}

		return PlayerSkillNum;
	}

	// 1페이지 약식 스킬 설명
	public string[] PlayerSkillText(int SkillNum)
	{
		// Index 0 is the skill's name text and index 1 its effect line. For example, skill 2 gives
		// text 11 and "+220% " followed by texts 31 and 34. Skills 0, 9, 17, 18 and 25 give two
		// empty strings, and numbers with no case leave both entries null.
		string[] SkillText = new string[2];
		
		switch(SkillNum)
		{
			case 0:{	
				SkillText[0] = ""; 
				SkillText[1] = "";
			}break;

			case 1:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(10); 
				SkillText[1] = "+200% " + DataTableManager.Instance.GetLanguageData(31) + DataTableManager.Instance.GetLanguageData(34);
			}break;
			case 2:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(11); 
				SkillText[1] = "+220% " + DataTableManager.Instance.GetLanguageData(31) + DataTableManager.Instance.GetLanguageData(34);  
			}break;
			case 3:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(12); 
				SkillText[1] = "+150% " + DataTableManager.Instance.GetLanguageData(31) + DataTableManager.Instance.GetLanguageData(34);  
			}break;

			case 4:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(13); 
				SkillText[1] = "+250% " + DataTableManager.Instance.GetLanguageData(31);
								
			}break;
			case 5:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(14); 
				SkillText[1] = "+400% " + DataTableManager.Instance.GetLanguageData(31) + DataTableManager.Instance.GetLanguageData(34);
            }break;
			case 6:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(15); 
				SkillText[1] = "+300% " + DataTableManager.Instance.GetLanguageData(31) + DataTableManager.Instance.GetLanguageData(34);
				
			}break;

			case 7:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(16); 
				SkillText[1] = "+220% " + DataTableManager.Instance.GetLanguageData(31);  
			}break;
			case 8:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(17); 
				SkillText[1] = "+300% " + DataTableManager.Instance.GetLanguageData(31);  
			}break;
			case 9:{
				SkillText[0] = ""; 
				SkillText[1] = "";
			}break;
			case 10:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(18); 
				SkillText[1] = "+100% " + DataTableManager.Instance.GetLanguageData(31);  
			}break;
			case 11:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(19); 
				SkillText[1] = "+150% " + DataTableManager.Instance.GetLanguageData(31);  
			}break;
			case 12:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(20); 
				SkillText[1] = "+200% " + DataTableManager.Instance.GetLanguageData(31);  
			}break;
			case 13:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(21); 
				SkillText[1] = "+150% " + DataTableManager.Instance.GetLanguageData(31) + DataTableManager.Instance.GetLanguageData(35); 
			}break;
			case 14:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(22); 
				// Here text 32 comes first, followed by a fixed HP amount instead of a leading
				// percentage; skills 19 and 20 follow the same pattern.
				SkillText[1] = DataTableManager.Instance.GetLanguageData(32) + " +20HP";
				
			}break;
			case 15:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(23); 
				SkillText[1] = "+100% " + DataTableManager.Instance.GetLanguageData(31); 
				
			}break;
			case 16:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(24); 
				SkillText[1] = "+300% " + DataTableManager.Instance.GetLanguageData(31);
				
			}break;
			case 17:{
				SkillText[0] = ""; 
				SkillText[1] = "";
			}break;
			case 18:{
				SkillText[0] = ""; 
				SkillText[1] = "";
			}break;
			case 19:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(25); 
				SkillText[1] = DataTableManager.Instance.GetLanguageData(32) +" +35HP";
				
			}break;
			case 20:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(26); 
				SkillText[1] = DataTableManager.Instance.GetLanguageData(32) +" +40HP";
			}break;
			case 21:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(27); 
				SkillText[1] = "+500% " + DataTableManager.Instance.GetLanguageData(31);
				
			}break;
			case 22:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(28); 
				// Text 33 followed by a fixed duration suffix, with no percentage.
				SkillText[1] = DataTableManager.Instance.GetLanguageData(33) +"(3Sec)";
				
			}break;
			case 23:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(29); 
				SkillText[1] = "+250% " + DataTableManager.Instance.GetLanguageData(31) + DataTableManager.Instance.GetLanguageData(35);
			}break;
			case 24:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(30); 
				SkillText[1] = "+600% " + DataTableManager.Instance.GetLanguageData(31) + DataTableManager.Instance.GetLanguageData(34);
				
			}break;
			case 25:{
				SkillText[0] = ""; 
				SkillText[1] = "";
			}break;

				// 20160128 Add Wizard
			case 26:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(296); 
				SkillText[1] = "+210% " + DataTableManager.Instance.GetLanguageData(31)+ DataTableManager.Instance.GetLanguageData(34); 
			}break;
			case 27:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(297); 
				SkillText[1] = "+500% " + DataTableManager.Instance.GetLanguageData(31);
			}break;
			case 28:{
				SkillText[0] = "" + DataTableManager.Instance.GetLanguageData(298); 
				SkillText[1] = "+210% " + DataTableManager.Instance.GetLanguageData(31)+ DataTableManager.Instance.GetLanguageData(34);
			}break;
		}
		return SkillText;
	}
	
	// 스킬 쿨타임
	public float PlayerSkillCooldown(int SkillNum)
	{
		// Skill numbers with no case return 0, the same as skills 0, 9, 17 and 18.
		float SkillCoolTime = 0f;
		
		switch(SkillNum)
		{
			case 0:{ SkillCoolTime = 0f; }break;
			
			case 1:{ SkillCoolTime = 4f; }break;
			case 2:{ SkillCoolTime = 7f; }break;
			case 3:{ SkillCoolTime = 5f; }break;
			
			case 4:{ SkillCoolTime = 10f; }break;
			case 5:{ SkillCoolTime = 4f; }break;
			case 6:{ SkillCoolTime = 3f; }break;

			case 7:{ SkillCoolTime = 6f; }break;
			case 8:{ SkillCoolTime = 2f; }break;
			case 9:{ SkillCoolTime = 0f; }break;

			case 10:{ SkillCoolTime = 6f; }break;
			case 11:{ SkillCoolTime = 10f; }break;
			case 12:{ SkillCoolTime = 8f; }break;
			case 13:{ SkillCoolTime = 5f; }break;
			case 14:{ SkillCoolTime = 12f; }break;
			case 15:{ SkillCoolTime = 3f; }break;
			case 16:{ SkillCoolTime = 5f; }break;
			case 17:{ SkillCoolTime = 0f; }break;
			case 18:{ SkillCoolTime = 0f; }break;
			case 19:{ SkillCoolTime = 10f; }break;
			case 20:{ SkillCoolTime = 15f; }break;
			case 21:{ SkillCoolTime = 12f; }break;
			case 22:{ SkillCoolTime = 20f; }break;
			case 23:{ SkillCoolTime = 20f; }break;
			case 24:{ SkillCoolTime = 15f; }break;
			case 25:{ SkillCoolTime = 10f; }break;

			case 26:{ SkillCoolTime = 4f; }break;
			case 27:{ SkillCoolTime = 5f; }break;
			case 28:{ SkillCoolTime = 10f; }break;
		}
		
		return SkillCoolTime;
	}

	// 유물 가격
	public int ArtipactPriceGet(int UgNum_, int UgLv_)
	{
		int PotionPrice = 0;

		// ITEM_RARITY multiplies the price, so a rarity of 0 makes the artifact free at any level.
		int UgGrade = DataTableManager.Instance.refArtifact[UgNum_].ITEM_RARITY;

		// The price grows with the square of level plus one. For example, rarity 2 at level 3
		// costs 5 × 4 × 4 × 2 = 160, and level 0 still costs 5 × rarity.
		PotionPrice = 5 * (UgLv_ + 1) * (UgLv_ + 1) * UgGrade;
		
		return PotionPrice;
	}
	
	// 플레이어 업그레이드 가격
	public int PlayerUpgradePriceGet(int UpgradeNum, int UpgradeLv)
	{
		int UpgradePrice = 0;
		
		// Types 0 and 1 start at 500 and add 250 per level squared, while types 2 and 3 start at
		// 100 and add 150. For example, type 0 at level 4 costs 500 + 16 × 250 = 4500. Any other
		// type costs 0.
		switch(UpgradeNum)
		{
			case 0 : { UpgradePrice =  500 + UpgradeLv * UpgradeLv * 250; } break;
			case 1 : { UpgradePrice =  500 + UpgradeLv * UpgradeLv * 250; } break;
			case 2 : { UpgradePrice =  100 + UpgradeLv * UpgradeLv * 150; } break;
			case 3 : { UpgradePrice =  100 + UpgradeLv * UpgradeLv * 150; } break;
		}
		
		return UpgradePrice;
	}
	
	// 플레이어 정수값 가져오기
	public int PlayerUpgradeGet(int UpgradeNum, int UpgradeLv)
	{
		int UpgradeVal = 0;
		
		// Type 0 rises by one per level, types 2 and 3 reuse their price formula, and any other
		// type gives 0.
		switch(UpgradeNum)
		{
			case 0 : { UpgradeVal =  3 + (UpgradeLv); } break;
			// The fraction is dropped after scaling; level 1 gives 30 + (int)(1 × 0.3 × 30) = 39.
			case 1 : { UpgradeVal =  30 + (int)(UpgradeLv * 0.3f * 30); } break;
			case 2 : { UpgradeVal =  100 + UpgradeLv * UpgradeLv * 150; } break;
			case 3 : { UpgradeVal =  100 + UpgradeLv * UpgradeLv * 150; } break;
		}
		
		return UpgradeVal;
	}
	
	/// <summary>
	/// Returns {level, exp, max HP, damage, defense, attack speed, magic find} in that order;
	/// callers read index 6 as the luck input for purchases.
	/// </summary>
	public float[] PlayerAbilityGet()
	{
		float Player_Lv = Singleton<DataManager>.Instance.gameData.playerLevel;
		float Player_Exp = Singleton<DataManager>.Instance.gameData.playerExp;
		
		// Every starting value except level and exp is overwritten below, so only saved ammo and
		// sword data decide the result.
		float Player_MaxHp = 500;
		float Player_Damage = 100f;
		float Player_Defense = 10;
		float Player_AtSpeed = 0.5f;
		float Player_MagicFind = 10f;
		
		// Needs at least eight entries, one per ammo type 0–7.
		int[] AmmoLv = Singleton<DataManager>.Instance.gameData.AmmoLv;

		// Max HP is 100 plus index 1 of each ammo result. With every level at 0 the types add
		// 0+3+0+1+10+4+3+2 = 23, giving 123.
		Player_MaxHp = 100 
			+ (int)DataGetAmmo(0, AmmoLv[0])[1]
				+ (int)DataGetAmmo(1, AmmoLv[1])[1]
				+ (int)DataGetAmmo(2, AmmoLv[2])[1]
				+ (int)DataGetAmmo(3, AmmoLv[3])[1]
				+ (int)DataGetAmmo(4, AmmoLv[4])[1]
				+ (int)DataGetAmmo(5, AmmoLv[5])[1]
				+ (int)DataGetAmmo(6, AmmoLv[6])[1]
				+ (int)DataGetAmmo(7, AmmoLv[7])[1];
		// Defense sums index 0 of each ammo result, the slot DataGetAmmo fills as attack. With
		// every level at 0 that is 0+8+0+6+10+10+8+8 = 50.
		Player_Defense = 0 
			+ (int)DataGetAmmo(0, AmmoLv[0])[0]
				+ (int)DataGetAmmo(1, AmmoLv[1])[0]
				+ (int)DataGetAmmo(2, AmmoLv[2])[0]
				+ (int)DataGetAmmo(3, AmmoLv[3])[0]
				+ (int)DataGetAmmo(4, AmmoLv[4])[0]
					+ (int)DataGetAmmo(5, AmmoLv[5])[0]
					+ (int)DataGetAmmo(6, AmmoLv[6])[0]
					+ (int)DataGetAmmo(7, AmmoLv[7])[0];
			// Only types 0 and 2 fill index 2, so with every level at 0 magic find is 3 + 5 = 8.
			Player_MagicFind = 0 
					+ (int)DataGetAmmo(0, AmmoLv[0])[2]
					+ (int)DataGetAmmo(1, AmmoLv[1])[2]
					+ (int)DataGetAmmo(2, AmmoLv[2])[2]
					+ (int)DataGetAmmo(3, AmmoLv[3])[2]
					+ (int)DataGetAmmo(4, AmmoLv[4])[2]
					+ (int)DataGetAmmo(5, AmmoLv[5])[2]
					+ (int)DataGetAmmo(6, AmmoLv[6])[2]
					+ (int)DataGetAmmo(7, AmmoLv[7])[2];

		// Sword 
		int sword_index_get = Singleton<DataManager>.Instance.gameData.Sword_Index[0];
		int sword_plus = Singleton<DataManager>.Instance.gameData.Sword_Plus[0];
		
		// Damage and attack speed come from indices 0 and 1 of GetWeaponData, called with the plus
		// level first and the weapon index second; only the first sword slot counts.
		float base_attack = DataTableManager.Instance.GetWeaponData(sword_plus , sword_index_get)[0];
		float base_atspeed = DataTableManager.Instance.GetWeaponData(sword_plus , sword_index_get)[1];
		
		Player_Damage = base_attack;
		Player_AtSpeed = base_atspeed;
		
		float[] PlayerAbility = new float[7];
		
		PlayerAbility[0] = Player_Lv;
		PlayerAbility[1] = Player_Exp;
		PlayerAbility[2] = Player_MaxHp;
		PlayerAbility[3] = Player_Damage;
		PlayerAbility[4] = Player_Defense;
		PlayerAbility[5] = Player_AtSpeed;
		PlayerAbility[6] = Player_MagicFind;

		return PlayerAbility;
	}
	public string DataGetAmmoName(int AmmoNum)
	{
		// Ammo types 0–7 map to texts 179–186 in order; any other type gives an empty string.
		string strings_ = "";
		switch(AmmoNum)
		{
		case 0: { strings_ = "" + DataTableManager.Instance.GetLanguageData(179); } break;
		case 1: { strings_ = "" + DataTableManager.Instance.GetLanguageData(180);} break;
		case 2: { strings_ = "" + DataTableManager.Instance.GetLanguageData(181); } break;
		case 3: { strings_ = "" + DataTableManager.Instance.GetLanguageData(182); } break;
		case 4: { strings_ = "" + DataTableManager.Instance.GetLanguageData(183); } break;
		case 5: { strings_ = "" + DataTableManager.Instance.GetLanguageData(184); } break;
		case 6: { strings_ = "" + DataTableManager.Instance.GetLanguageData(185); } break;
		case 7: { strings_ = "" + DataTableManager.Instance.GetLanguageData(186); } break;
		}
		return strings_;
	}


	public float[] DataGetArtipack(int Artipact_Num_, int Artipact_Lv)
	{
		// Type n from 1 to 10 puts the artifact's value at index n − 1 and leaves the other nine
		// at zero. For example, a type 3 artifact places GetArtiDataValue's result at index 2.
		float[] ReturnValue = new float[10];

		// +체력,  +공 속력, +연사력, +치명Dam, +치명 확률, +골드 획득량, +특수 확률, + 선불 필요, + 포션 획득력, + 가격 상승력
		float AT0 = 0f;
		float AT1 = 0f;
		float AT2 = 0f;
		float AT3 = 0f;
		float AT4 = 0f;
		float AT5 = 0f;
		float AT6 = 0f;
		float AT7 = 0f;
		float AT8 = 0f;
		float AT9 = 0f;
		
		// Stays 0 for artifact number 0, which skips the table lookup and so returns all zeros.
		int ItemType = 0;
		
		// ItemType Get
		if(Artipact_Num_ != 0)
		{
			ItemType = DataTableManager.Instance.refArtifact[Artipact_Num_].ITME_TYPE;
		}
		
		// Computed before the switch; for type 0 or any type above 10 it is simply not placed
		// anywhere.
		int i = GetArtiDataValue(Artipact_Num_, Artipact_Lv);
		
		switch(ItemType)
		{
		case 0: 
			{ 
				break;
			}
		case 1: 
			{ 
				AT0 = i;
				break;
			}
		case 2: 
			{ 
				AT1 = i;
				break;
			}
		case 3: 
			{ 
				AT2 = i;
				break;
			}
		case 4: 
			{ 
				AT3 = i;
				break;
			}
		case 5: 
			{ 
				AT4 = i;
				break;
			}
		case 6: 
			{ 
				AT5 = i;
				break;
			}
		case 7: 
			{ 
				AT6 = i;
				break;
			}
		case 8: 
			{ 
				AT7 = i;
				break;
			}
		case 9: 
			{ 
				AT8 = i;
				break;
			}
		case 10: 
			{ 
				AT9 = i;
				break;
			}
		}
		
		ReturnValue[0] = AT0;
		ReturnValue[1] = AT1;
		ReturnValue[2] = AT2;
		ReturnValue[3] = AT3;
		ReturnValue[4] = AT4;
		ReturnValue[5] = AT5;
		ReturnValue[6] = AT6;
		ReturnValue[7] = AT7;
		ReturnValue[8] = AT8;
		ReturnValue[9] = AT9;
		
		return ReturnValue;
	}
	
	public float[] DataGetArtipackMix()
	{
		float[] ReturnValue = new float[10];
		
		// +체력,  +공 속력, +연사력, +치명Dam, +치명 확률, +골드 획득량, +특수 확률, + 선불 필요, + 포션 획득력, + 가격 상승력
		float AT0 = 0f;
		float AT1 = 0f;
		float AT2 = 0f;
		float AT3 = 0f;
		float AT4 = 0f;
		float AT5 = 0f;
		float AT6 = 0f;
		float AT7 = 0f;
		float AT8 = 0f;
		float AT9 = 0f;
		
		
		float[] ArtipackValue = new float[10];
		
		// Each index adds the three equipped slots from Artifact_Inven and Artifact_Inven_Lv.
		// DataGetArtipack is called three times per index, 30 calls in all, and each call
		// contributes one element.
		for(int i=0; i<10; i++)
		{
			ArtipackValue[i] = 
				DataGetArtipack(Singleton<DataManager>.Instance.gameData.Artifact_Inven[0], Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[0])[i]
					+ DataGetArtipack(Singleton<DataManager>.Instance.gameData.Artifact_Inven[1], Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[1])[i]
						+ DataGetArtipack(Singleton<DataManager>.Instance.gameData.Artifact_Inven[2], Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[2])[i];
		}
		
		ReturnValue[0] = ArtipackValue[0];
		ReturnValue[1] = ArtipackValue[1];
		ReturnValue[2] = ArtipackValue[2];
		ReturnValue[3] = ArtipackValue[3];
		ReturnValue[4] = ArtipackValue[4];
		ReturnValue[5] = ArtipackValue[5];
		ReturnValue[6] = ArtipackValue[6];
		ReturnValue[7] = ArtipackValue[7];
		ReturnValue[8] = ArtipackValue[8];
		ReturnValue[9] = ArtipackValue[9];
		
		return ReturnValue;
	}
	
	// 탄약 인핸
	public float[] DataGetAmmo(int Ammonum, int AmmoLv)
	{
		// Returns {attack, HP, critical damage, price} for ammo type 0–7. Each stat grows linearly
		// from its level-0 value and the price grows with level squared. For example, type 4 at
		// level 2 gives attack 30, HP 30 and price 200 + 4 × 80 = 520. Unknown types give all
		// zeros.
		float Weapon_Attack = 0f;
		float Power_HP = 0f;
		float Weapon_CriDmg = 0f;
		float Gold_Price = 0f;

		switch(Ammonum)
		{
		// Nomal
		case 0: 
			{ 
				Weapon_Attack = 0f; 
				Power_HP = 0f;
				Weapon_CriDmg = 3 +(3*AmmoLv);
				
				Gold_Price = 100 + AmmoLv * AmmoLv * 30; 
			} 
			break;
			
		// Rare
		case 1:
			{ 
				Weapon_Attack = 8 + (8 * AmmoLv); 
				Power_HP = 3 +(3*AmmoLv);
				Weapon_CriDmg = 0f;
				
				Gold_Price = 130 + AmmoLv * AmmoLv * 35; 
			} 
			break;
			
		// Unique
		case 2:
			{ 
				Weapon_Attack = 0f; 
				Power_HP = 0f;
				Weapon_CriDmg = 5 +(5*AmmoLv);
				
				Gold_Price = 130 + AmmoLv * AmmoLv * 35; 
			} 
			break;
			
		// Legend
		case 3:
			{ 
				Weapon_Attack = 6 + (6 * AmmoLv); 
				Power_HP = 1 +(1*AmmoLv);
				Weapon_CriDmg = 0f;
				
				Gold_Price = 130 + AmmoLv * AmmoLv * 35; 
			} 
			break;
			
		// Epic
		case 4:
			{ 
				Weapon_Attack = 10 + (10 * AmmoLv); 
				Power_HP = 10 +(10*AmmoLv);
				Weapon_CriDmg = 0f;
				
				Gold_Price = 200 + AmmoLv * AmmoLv * 80; 
			} 
			break;
			
		// Heroic
		case 5:
			{ 
				Weapon_Attack = 10 + (10 * AmmoLv); 
				Power_HP = 4 +(4*AmmoLv);
				Weapon_CriDmg = 0f;
				
				Gold_Price = 130 + AmmoLv * AmmoLv * 35; 
			} 
			break;
			
		// danger
		case 6:
			{ 
				Weapon_Attack = 8 + (8 * AmmoLv); 
				Power_HP = 3 +(3*AmmoLv);
				Weapon_CriDmg = 0f;
				
				Gold_Price = 130 + AmmoLv * AmmoLv * 35; 
			} 
			break;
			
		// rainbow
		case 7:
			{ 
				Weapon_Attack = 8 + (8 * AmmoLv); 
				Power_HP = 2 +(2*AmmoLv);
				Weapon_CriDmg = 0f;
				
				Gold_Price = 130 + AmmoLv * AmmoLv * 35; 
			} 
			break;
		}
		
		float[] Return_Data = new float[4];
		
		Return_Data[0] = Weapon_Attack;
		Return_Data[1] = Power_HP;
		Return_Data[2] = Weapon_CriDmg;
		Return_Data[3] = Gold_Price;
		
		return Return_Data;
	}
	
	//코인이나 열쇠조각을 함께 획득함.
	public int[] DataGet_Key_Break(int itemgrade_)
	{
		// Random.Range with integers excludes its upper bound, so grade 0 yields 1 or 2 at index
		// 0. Index 1 can only be nonzero for grades 4 and 5, and grades outside 0–5 give {0, 0}.
		int[] keynum_ = new int[2];
		switch(itemgrade_)
		{
			case 0:
			{
				keynum_[0] = UnityEngine.Random.Range(1,3);
				keynum_[1] = 0;
			}
				break;
			case 1:
			{
				keynum_[0] = UnityEngine.Random.Range(2,6);
				keynum_[1] = 0;
			}
				break;
			case 2:
			{
				keynum_[0] = UnityEngine.Random.Range(3,12);
				keynum_[1] = 0;
			}
				break;
			case 3:
			{
				keynum_[0] = UnityEngine.Random.Range(5,16);
				keynum_[1] = 0;
			}
				break;
			case 4:
			{
				keynum_[0] = UnityEngine.Random.Range(7,20);
				keynum_[1] = UnityEngine.Random.Range(0,4);
			}
				break;
			case 5:
			{
				keynum_[0] = UnityEngine.Random.Range(10,30);
				keynum_[1] = UnityEngine.Random.Range(3,10);
			}
				break;
		}
		return keynum_;
	}
	
	// add 151004
	public int GetWeaponNumber_withGrade(int Grade_Num)
	{
		// Draws weapon indices from 1 to MaxWeaponNumber − 1 until one has ITEM_RARITY equal to
		// Grade_Num. The counter allows at most 1001 draws before the loop stops.
		int TimeOut = 1000;
		bool Looper = true;
		int weapon_index_ = 0;
		
		while(Looper)
		{
			// Each draw is independent, so the same index can repeat, and a grade that no weapon
			// has always runs the full count.
			int WPR = UnityEngine.Random.Range(1, MaxWeaponNumber); // 무기 갯수만큼 랜덤무기 부여
			
			if(DataTableManager.Instance.refWeapon[WPR].ITEM_RARITY == Grade_Num)
			{
				weapon_index_ = WPR;
				Looper = false;
			}
			
			// Time Out
			if(TimeOut <= 0)
			{
				// When the counter runs out, index 1 is returned whatever its grade.
				UnityEngine.Debug.Log("Unlimit Bug");
				weapon_index_ = 1;
				Looper = false;
			}
			
			TimeOut--;
		}
		return weapon_index_;
	}
	
	public string GetArtifactData_String(int Artifact_Num)
	{
		// Values 0–10 map to texts 49–59 in order; any other value gives an empty string.
		string Datastring = "";
		
		switch(Artifact_Num)
		{
		case 0: { Datastring = DataTableManager.Instance.GetLanguageData(49); } break;
		case 1: { Datastring = DataTableManager.Instance.GetLanguageData(50); } break;
		case 2: { Datastring = DataTableManager.Instance.GetLanguageData(51); } break;
		case 3: { Datastring = DataTableManager.Instance.GetLanguageData(52); } break;
		case 4: { Datastring = DataTableManager.Instance.GetLanguageData(53); } break;
		case 5: { Datastring = DataTableManager.Instance.GetLanguageData(54); } break;
		case 6: { Datastring = DataTableManager.Instance.GetLanguageData(55); } break;
		case 7: { Datastring = DataTableManager.Instance.GetLanguageData(56); } break;
		case 8: { Datastring = DataTableManager.Instance.GetLanguageData(57); } break;
		case 9: { Datastring = DataTableManager.Instance.GetLanguageData(58); } break;
		case 10: { Datastring = DataTableManager.Instance.GetLanguageData(59); } break;
		}
		return Datastring;
	}
	
	public int GetArtiDataValue(int artinum_, int artilv_)
	{
		// Scales the artifact's ITEM_PERSENT by level according to its type. Most types add 10% of
		// the base per level, dropping the fraction, so base 20 at level 3 gives 20 + (int)(2 × 3)
		// = 26.
		int returnval_ = 0;
		int get_persent_ = 0;
		int type_ = 0;
		
		// Artifact number 0 skips the table, so its type stays 0 and the result is 0.
		if(artinum_ != 0)
		{
			get_persent_ = DataTableManager.Instance.refArtifact[artinum_].ITEM_PERSENT;
			type_ = DataTableManager.Instance.refArtifact[artinum_].ITME_TYPE;
		}
		
		switch(type_)
		{
		case 0: 
			{ 
				returnval_ = 0; 
				break;
			}
		case 1: 
			{ 
				returnval_ = get_persent_ + (int)((get_persent_ * 0.1f) * artilv_); 
				break;
			}
		case 2: 
			{ 
				returnval_ = get_persent_ + (int)((get_persent_ * 0.1f) * artilv_); 
				break;
			}
		case 3: 
			{
				returnval_ = get_persent_ + (int)((get_persent_ * 0.1f) * artilv_); 
				break;
			}
		case 4: 
			{ 
				// Type 4 adds a flat 1 per level instead of a percentage.
				returnval_ = get_persent_ + artilv_; 
				break;
			}
		case 5: 
			{ 
				returnval_ = get_persent_ + (int)((get_persent_ * 0.1f) * artilv_); 
				break;
			}
		case 6: 
			{ 
				returnval_ = get_persent_ + (int)((get_persent_ * 0.1f) * artilv_); 
				break;
			}
		case 7: 
			{ 
				returnval_ = get_persent_ + (int)((get_persent_ * 0.1f) * artilv_); 
				break;
			}
		case 8: 
			{ 
				// Type 8 adds half the level, rounded down, so level 5 adds 2.
				returnval_ = get_persent_ + (int)((artilv_) * 0.5f); 
				break;
			}
		case 9: 
			{ 
				// Types 9 and 10, like type 0 and any unlisted type, give 0 at every level.
				returnval_ = 0; 
				break;
			}
		case 10: 
			{ 
				returnval_ = 0; 
				break;
			}
		}

		return returnval_;
	}
	
	public int GetArtipactEmptyInvennum()
	{
		// Returns the first of the 60 Artifact_Index slots that holds 0; the check_ flag stops
		// later empty slots from replacing it. If no slot is empty it also returns 0, the same
		// result as when slot 0 is the empty one.
		int empty_num_ = 0;
		bool check_ = false;
		
		for(int i = 0; i < 60; i++)
		{
			// Artifact_Index must hold at least 60 entries.
			if(Singleton<DataManager>.Instance.gameData.Artifact_Index[i] == 0)
			{
				if(!check_)
				{
					empty_num_ = i;
					check_= true;
				}
			}
		}
		return empty_num_;
	}
	
	// 은 유물 구매
	public int BUYARTIPACK_SLIVER()
	{
		int ArtipactNumber = 0; 
		int RankNum = 0;
		
		float[] Player_Value = DataBaseScript.instance.PlayerAbilityGet ();
		float[] ArtiPack_Value = DataBaseScript.instance.DataGetArtipackMix();
		
		// Luck adds the artifacts' and the player's index-6 values, each truncated before adding.
		int LuckNum = (int)ArtiPack_Value[6] + (int)Player_Value[6];
		UnityEngine.Debug.Log("PLUS PERSENT = " + LuckNum);
		
		int Nomal = 70;
		int Rare = 25;
		int Epic = 5;
		
		// Luck widens the rare band by luck percent and the epic band by half that, dropping
		// fractions. Luck 10 gives Rare 25 + 2 = 27 and Epic 5 + 0 = 5. The normal band is
		// whatever the other two leave of 0–99.
		Rare += (int)(Rare * LuckNum * 0.01f);
		Epic += (int)(Epic * LuckNum * 0.005f);
		
		// The roll is 0–99 and bands are taken from the top. With Epic 5 and Rare 27, rolls 95–99
		// give rank 3, 68–94 give rank 2 and 0–67 give rank 1.
		int LineNum = UnityEngine.Random.Range(0, 100);
		UnityEngine.Debug.Log("RANK NUMBER = " + LineNum);
		
		if(LineNum >= 100 - Epic) // 에픽이면
		{
			RankNum = 3;
		}else if(LineNum >= 100 - Epic - Rare && LineNum < 100 - Epic) // 레어 이면
		{
			RankNum = 2;
		}else
		{
			RankNum = 1;
		}
		
		ArtipactNumber = DataBaseScript.instance.GETARTIPACK_GRADE(RankNum);
		
		return ArtipactNumber;	
	}
	
	// 금 유물 구매
	public int BUYARTIPACK_GOLD()
	{
		int ArtipactNumber = 0; 
		int RankNum = 0;
		
		float[] Player_Value = DataBaseScript.instance.PlayerAbilityGet ();
		float[] ArtiPack_Value = DataBaseScript.instance.DataGetArtipackMix();
		
		int LuckNum = (int)ArtiPack_Value[6] + (int)Player_Value[6];
		UnityEngine.Debug.Log("PLUS PERSENT = " + LuckNum);
		
		int Nomal = 72;
		int Rare = 25;
		int Epic = 3;
		
		// The same luck widening as the silver roll, starting from an epic base of 3.
		Rare += (int)(Rare * LuckNum * 0.01f);
		Epic += (int)(Epic * LuckNum * 0.005f);
		
		int LineNum = UnityEngine.Random.Range(0, 100);
		UnityEngine.Debug.Log("RANK NUMBER = " + LineNum);
		
		// Bands map to ranks 5, 4 and 3. With luck 0, rolls 97–99 give 5, 72–96 give 4 and 0–71
		// give 3.
		if(LineNum >= 100 - Epic) // 에픽이면
		{
			RankNum = 5;
		}else if(LineNum >= 100 - Epic - Rare && LineNum < 100 - Epic) // 레어 이면
		{
			RankNum = 4;
		}else
		{
			RankNum = 3;
		}
		
		ArtipactNumber = DataBaseScript.instance.GETARTIPACK_GRADE(RankNum);
		
		return ArtipactNumber;	
	}
	
	public int GETARTIPACK_GRADE(int Grade_Num_)
	{
		// The same bounded search as GetWeaponNumber_withGrade, over artifact indices 1 to
		// MaxArtifactNumber − 1 matched on ITEM_RARITY, falling back to artifact 1.
		int TimeOut = 1000;
		
		bool Looper = true;
		
		int ArtiFactNumber = 0;
		
		while(Looper)
		{
			int WPR = UnityEngine.Random.Range(1, MaxArtifactNumber); // 유물 갯수만큼 랜덤유물 부여
			
			if(DataTableManager.Instance.refArtifact[WPR].ITEM_RARITY == Grade_Num_)
			{
				ArtiFactNumber = WPR;
				Looper = false;
			}
			
			// Time Out
			if(TimeOut <= 0)
			{
				UnityEngine.Debug.Log("Unlimit Bug");
				ArtiFactNumber = 1;
				Looper = false;
			}
			
			TimeOut--;
		}
		return ArtiFactNumber;
	}
	
	
	// 젬을 이용하여 무기 구매 
	
	public int GETWEAPON_GRADE_WITHGEM()
	{
		// The result is a weapon grade from 2 to 5, not a weapon index.
		int WeaponNumber = 2;
		
		float[] Player_Value = DataBaseScript.instance.PlayerAbilityGet ();
		float[] ArtiPack_Value = DataBaseScript.instance.DataGetArtipackMix();
		
		int LuckNum = (int)ArtiPack_Value[6] + (int)Player_Value[6];
		UnityEngine.Debug.Log("PLUS PERSENT = " + LuckNum);
		
		int Nomal = 30;
		int Rare = 46;
		int Epic = 20;
		int Myst = 4;
		
		// Luck widens the epic band by luck percent of 20 and the mythic band by half that percent
		// of 4, dropping fractions; luck 12 gives Epic 22 and Myst 4.
		Epic += (int)(Epic * LuckNum * 0.01f);
		Myst += (int)(Myst * LuckNum * 0.005f);
		
		int LineNum = UnityEngine.Random.Range(0, 100);
		// With luck 0, rolls 96–99 give 5, 76–95 give 4, 30–75 give 3 and 0–29 give 2.
		if(LineNum >= 100 - Myst) // 신화면
		{
			WeaponNumber = 5;
		}else if(LineNum >= 100 - Myst - Epic && LineNum < 100 - Myst) // 에픽
		{
			WeaponNumber = 4;
		}else if(LineNum >= 100 - Myst - Epic - Rare && LineNum < 100 - Myst - Epic) // 레어
		{
			WeaponNumber = 3;
		}else if(LineNum < 100 - Myst - Epic - Rare)// 일반
		{
			WeaponNumber = 2;
		}
		
		return WeaponNumber;
	}
}
