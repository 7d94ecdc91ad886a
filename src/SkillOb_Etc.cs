/*
 * Applies a support skill once, in Start: HEAL restores Skill_Value HP and UNDEAD grants
 * invulnerability. The object then attaches to Player_Skill_Pos to follow the player until DesTime
 * ends.
 */
using UnityEngine;

public class SkillOb_Etc : MonoBehaviour {

	public enum SKILL_TYPE {HEAL,UNDEAD,SHIELD};
	public SKILL_TYPE This_Skill_type;
	public int Skill_Value;
	public float DesTime = 0.0f;
	private GameObject Parentob;



	void Start () {
		Parentob = GameObject.Find("Player_Skill_Pos");
		Destroy(gameObject,DesTime);
		switch(This_Skill_type)
		{
		
			case SKILL_TYPE.HEAL:
			PlayerMoveScript.instance.Skill_Heal(Skill_Value);
			EffectManager_Game.instance.PlaySFX(1);
			break;

			case SKILL_TYPE.UNDEAD:
			// Invulnerability lasts exactly as long as this object's lifetime.
			PlayerMoveScript.instance.Skill_Undead(DesTime);
			break;

			case SKILL_TYPE.SHIELD:
			break;

		}
		
		gameObject.transform.parent = Parentob.transform;
		transform.localPosition = new Vector3(0,0,0);

	}
	
	/// <summary>
	/// This accepts the SetDamage message that skill spawners send; the value is not used.
	/// </summary>
	private void SetDamage(int intdam)
	{
		
	}

}
