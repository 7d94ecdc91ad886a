/*
 * Each time the object is enabled, plays the assigned clip from the start at Animation_Speed and
 * stops other clips; a speed of 0 means normal speed.
 */
using UnityEngine;

public class UI_MOVE : MonoBehaviour {


	public AnimationClip Animation_Move; // アニメーションファイル取得

	private string Animation_Name; // アニメーションファイルの名前取得

	public float Animation_Speed;

	void OnEnable(){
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
