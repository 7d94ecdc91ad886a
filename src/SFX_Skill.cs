using UnityEngine;

public class SFX_Skill : MonoBehaviour
{

	public int SFXNUM;
	// Use this for initialization
	void Awake () {
			EffectManager2_Game.instance. PlaySFX(SFXNUM);	
	}
	

}
