/*
 * Each time the object is enabled, plays the assigned clip like UI_MOVE. Unless DRAW10X is set,
 * the speed comes from the ITEMFAST option: 0 gives speed 1 and any other value gives speed 5.
 * With DRAW10X set, the Inspector speed is kept, and 0 still falls back to 1.
 */
using UnityEngine;

public class UI_MOVE_Weapon : MonoBehaviour {


	public AnimationClip Animation_Move; // アニメーションファイル取得

	private string Animation_Name; // アニメーションファイルの名前取得

	public float Animation_Speed;

	public bool DRAW10X;
	
	
	void OnEnable(){
		
		if(DRAW10X == false)
		{
			// 뽑기 에니메이션		
			if(PlayerPrefs.GetInt("ITEMFAST") == 0) // 원본
			{
				Animation_Speed = 1;
			}	
			else // 배속
			{
				Animation_Speed = 5;
			}
		}
		

		// 10장 뽑기
		StarAnimation();		
	}
	
	void StarAnimation(){
		
		if(Animation_Speed == 0)
		{
			Animation_Speed = 1;
		}		
		
		Animation_Name = Animation_Move.name;		
		GetComponent<Animation>()[Animation_Name].speed = Animation_Speed;
		GetComponent<Animation>().Play(Animation_Name,PlayMode.StopAll);
	}
}
