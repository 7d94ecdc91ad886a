using System;
using UnityEngine;

public class SkillOb : MonoBehaviour
{
	public float Speed = 0f;

	public float DesTime = 0f;

	[HideInInspector]
	public int Damage = 0;

	public float AddedDamage;

	public bool WeaponSkill = false;


	public SkillOb.BulletCase BC;

	public bool Forward = false;

	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, this.DesTime);
		if(PlayerMoveScript.instance.PlayerOb.transform.localScale.x == 1)
		{
			Forward = true;
		}
		else Forward = false;
		
	}

	private void Update()
	{
		if(Forward == true)
		{
base.transform.Translate(this.Speed * Time.deltaTime, 0f, 0f);
	
		}
		else base.transform.Translate(-this.Speed * Time.deltaTime, 0f, 0f);
	}

	private void SetDamage(int intdam)
	{
		this.Damage = intdam;
		if(WeaponSkill)
		{
		this.Damage = intdam;	
		}
		else this.Damage = Damage +(int)((float)Damage*AddedDamage);
		
	}
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Enemy")
		{
			if (this.BC == SkillOb.BulletCase.NORMAL)
			{
				other.gameObject.SendMessage("Hit", Damage, SendMessageOptions.DontRequireReceiver);
				GameObject Damageob = Instantiate(EffectManager_Game.instance.Effectob[5],transform.position,transform.rotation) as GameObject;
				Damageob.SendMessage("SetDamage",Damage);
			}
			else if (this.BC == SkillOb.BulletCase.KNOCKBACK)
			{
				other.gameObject.SendMessage("Hit_Knockback", Damage, SendMessageOptions.DontRequireReceiver);
				GameObject Damageob = Instantiate(EffectManager_Game.instance.Effectob[5],transform.position,transform.rotation) as GameObject;
				Damageob.SendMessage("SetDamage",Damage);
			}
			
			Instantiate(EffectManager_Game.instance.Effectob[0],transform.position,transform.rotation);
		}
		if (other.tag == "Player" && this.BC == SkillOb.BulletCase.ENEMY_NORMAL)
		{
			GameObject Damageob = Instantiate(EffectManager_Game.instance.Effectob[2],transform.position,transform.rotation) as GameObject;
			Damageob.SendMessage("SetDamage",Damage);
			other.gameObject.SendMessage("Hit", Damage, SendMessageOptions.DontRequireReceiver);
			Instantiate(EffectManager_Game.instance.Effectob[3],transform.position,transform.rotation);
			GameObject.Destroy(gameObject,0.1f);
						
		}

	}

	public enum BulletCase
	{
		NORMAL,
		KNOCKBACK,
		PASS,
		PASSKNOCKBACK,
		ENEMY_NORMAL
	}
}
