/*
 * The saved game: everything DataManager stores through PlayerPrefsPro2. A new GameData is a new
 * game, with weapon 1 in the first slot and the first hero owned.
 */
[System.Serializable]
public class GameData {

	public int gold;
	public int gem;
	public int s_key;
	public int g_key;

	public int Scroll_Normal;
	public int Scroll_Magic;
	public int Scroll_Rare;
	public int Scroll_Unique;
	public int Scroll_Legend;

	public int[] Sword_Index = new int[60];
	public int[] Sword_Plus = new int[60];

	public int[] Artifact_Index = new int[60];
	public int[] Artifact_Lv = new int[60];
	public int[] Artifact_Inven = new int[3];
	public int[] Artifact_Inven_Lv = new int[3];

	public int[] AmmoLv = new int[8];
	public int[] UpgradeLv = new int[4];

	public int ClearStage;
	public int[] eventClear = new int[3];
	public int[] stageClear = new int[101];

	public bool[] Weapon_Book = new bool[100];
	public bool[] Artifact_Book = new bool[100];
	public bool[] CharHave = new bool[9];

	public int playerLevel = 1;
	public int playerExp;
	public int player_Hp;
	public int player_Damage;
	public int player_Defense;
	public float player_Atspeed;
	public int player_potion;

	public GameData()
	{
		Sword_Index[0] = 1;
		CharHave[0] = true;
	}
}
