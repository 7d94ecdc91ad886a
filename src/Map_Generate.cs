/*
 * Builds the stage from MapClass[NowStage]: a row of tiles with random pots and LentonOb objects,
 * the goal flag, a closing wall and backgrounds. It starts monster generation once the flag
 * exists. After that, Update moves the Sprite_Head marker each frame in proportion to the player's
 * x position.
 */
using UnityEngine;

public class Map_Generate : MonoBehaviour
{
	public int MaxStage;
	public int PotPersent;
	public int LentonPersent;
	public GameObject[] TileOb;
	public GameObject[] BgOb;
	public GameObject FlagOb;
	public GameObject ParentsOb;

	public GameObject[] PotOb;
	public GameObject[] LentonOb;

	float EndDis;
	float EndDis_Max;
	GameObject Playerob;
	[HideInInspector]
	public GameObject Endob;

	public GameObject Sprite_Head;
	Vector3 Head_Pos;

	[System.Serializable]

	public class StageMap{

		public string Map_Name;
		public int Map_Size;
		public int Map_TileType;
		public int Map_BgType;

	}

	public static Map_Generate instance;
	bool maploaded;


	public StageMap[] MapClass;

	// Use this for initialization
	void Start ()
	{
		instance = this;
		maploaded = false;
		int tmpstage = GameScript.instance.NowStage;
		// Indexes MapClass, and in GenerateMap also Monster_Generate.MonsterClass, directly by
		// stage number, so both arrays need an entry at that index.
		GenerateMap (MapClass [tmpstage].Map_Size, MapClass [tmpstage].Map_TileType, MapClass [tmpstage].Map_BgType);
	}
	
	void GenerateMap (int size, int tiletype, int maptype)
	{
		for (int i=0; i<size; i++) {
			// Tiles sit 0.24 apart starting at x -1.24, so column 10 is at 1.16.
			Vector3 tmp_pos = new Vector3 (-1.24F + i * 0.24F, -0.65F, 0);
			GameObject tmpmap = Instantiate (TileOb [tiletype], tmp_pos, transform.rotation) as GameObject;	
			tmpmap.transform.parent = ParentsOb.transform;

			int tmpflag = 0;
			// The monster level picks the pot and LentonOb variant: level 25 falls in 20 to 34 and
			// selects index 2.
			int MonsterLv = Monster_Generate.instance.MonsterClass[GameScript.instance.NowStage].LV;
			if(MonsterLv<10)
			{
				tmpflag = 0;
			}
			else if(MonsterLv>=10 && MonsterLv < 20)
			{
				tmpflag=1;
			}
			else if(MonsterLv>=20 && MonsterLv<35)
			{
				tmpflag=2;
			}
			else if(MonsterLv>=35 && MonsterLv < 50)
			{
				tmpflag=3;
			}
			else if(MonsterLv>=50)
			{
				tmpflag=4;
			}


			int PotRandom = Random.Range (0, 100);
			if(PotRandom<PotPersent){
				Vector3 tmppot_pos = new Vector3 (0,0.21f, 0);
				GameObject tmppot = Instantiate(PotOb[tmpflag],tmp_pos+tmppot_pos,transform.rotation) as GameObject;
				tmppot.transform.parent = ParentsOb.transform;
			}

			int LentoRandom = Random.Range (0, 100);
			if(LentoRandom<LentonPersent){
				Vector3 tmplenton_pos = new Vector3 (0,0.828f, 0);
				GameObject tmplenton = Instantiate(LentonOb[tmpflag],tmp_pos+tmplenton_pos,transform.rotation) as GameObject;
				tmplenton.transform.parent = ParentsOb.transform;
			}

			// The flag sits on the second-to-last column, and monsters are placed only here. A
			// size below 2 leaves Endob unset and the marker never moves.
			if(i==size-2){
				GameObject tmpflag1 = Instantiate(FlagOb,tmp_pos+new Vector3(0,0.24f,0),transform.rotation) as GameObject;
				tmpflag1.transform.parent = ParentsOb.transform;
				Playerob = GameObject.Find("Player");
				Endob = tmpflag1;
				EndDis_Max = Endob.transform.position.x-Playerob.transform.position.x;

				Monster_Generate.instance.GenerateMonster(GameScript.instance.NowStage);
				maploaded = true;
			}

			if(i==size-1){
				// Stacks five tiles above the last column, from y -0.41 to 0.55.
				for(int j=0;j<5;j++){
					Vector3 tmp_pos2 = new Vector3 (-1.24F + i * 0.24F, -0.65F + 0.24F*(j+1), 0);
					GameObject tmpmap2 = Instantiate (TileOb [tiletype], tmp_pos2, transform.rotation) as GameObject;	
					tmpmap2.transform.parent = ParentsOb.transform;
				}
			}
		}
		// Integer division: size 45 gives 2 backgrounds, at x 2.0 and 8.4.
		for (int i=0; i<size/20; i++) {
			Vector3 tmpbg_pos = new Vector3 (2.0F + i*6.4F, 0, 0);
			GameObject tmpbg = Instantiate (BgOb [maptype], tmpbg_pos, transform.rotation) as GameObject;
			tmpbg.transform.parent = ParentsOb.transform;
		}

	}

	void CheckDis(){
		// Scales the player's x by 170 over the starting distance to the flag: x 2 with EndDis_Max
		// 8 gives 42.5.
		EndDis = Playerob.transform.position.x * 170 /EndDis_Max ;
		Head_Pos = new Vector3 (EndDis, 0, 0);
		Sprite_Head.transform.localPosition = Head_Pos;
	}

	void Update(){
		if (maploaded == true) {
			CheckDis();
		}
	}
}
