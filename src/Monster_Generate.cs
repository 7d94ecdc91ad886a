/*
 * Map_Generate calls GenerateMonster once the flag exists. It spaces the stage's monsters evenly
 * from x 2.0 toward the flag and sets each one's Enemy_Normal.LV to the stage level.
 */
using UnityEngine;

public class Monster_Generate : MonoBehaviour
{
	[System.Serializable]
	public class StageMonster{
		public string StageName;
		public int LV;
		public GameObject[] MonsterOb;
	}

	public static Monster_Generate instance;
	public StageMonster[] MonsterClass;

	void Awake(){
		instance = this;
	}

	public void GenerateMonster(int stagenum){
		float MonsterTerm = Map_Generate.instance.Endob.transform.position.x - 2.0F ;
		// A flag at x 10 with 4 monsters gives spacing 2, placing them at 2, 4, 6 and 8.
		float MonsterTerm2 =  MonsterTerm / MonsterClass[stagenum].MonsterOb.Length ;
		for(int i=0;i<MonsterClass[stagenum].MonsterOb.Length;i++){
			Vector3 tmp_pos = new Vector3(2.0F+i*MonsterTerm2,-0.36F,0);
			GameObject tmpmon = Instantiate(MonsterClass[stagenum].MonsterOb[i],tmp_pos,transform.rotation) as GameObject;
			tmpmon.GetComponent<Enemy_Normal>().LV = MonsterClass[stagenum].LV;
		}
	}
}
