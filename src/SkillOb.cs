/*
 * Moves a projectile used by player attacks, skills and enemy shots. Start sets its lifetime and
 * takes its direction from the player's facing at spawn, Update moves it, the spawner sends
 * SetDamage by message, and the trigger applies damage with a floating number and hit effects.
 */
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


	public BulletCase BC;

	public bool Forward = false;

	private void Start()
	{
		Destroy(gameObject, DesTime);
		// Direction is fixed once at spawn; a scale x of 1 means facing right, since rightmove
		// sets 1 and leftmove -1.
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
transform.Translate(Speed * Time.deltaTime, 0f, 0f);
	
		}
		else transform.Translate(-Speed * Time.deltaTime, 0f, 0f);
	}

	/// <summary>
	/// Objects that are not weapon skills add AddedDamage as a fraction, so 40 with 0.5 becomes 60.
	/// Weapon-skill objects keep the damage they receive, which is already scaled.
	/// </summary>
	private void SetDamage(int intdam)
	{
		Damage = intdam;
		if(WeaponSkill)
		{
		Damage = intdam;	
		}
		else Damage = Damage +(int)(Damage*AddedDamage);
		
	}
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Enemy")
		{
			// Only NORMAL and KNOCKBACK damage enemies; other cases only spawn the hit effect.
			// Nothing here destroys the object on an enemy hit, so it can strike several enemies
			// before its lifetime ends.
			if (BC == BulletCase.NORMAL)
			{
				other.gameObject.SendMessage("Hit", Damage, SendMessageOptions.DontRequireReceiver);
				GameObject Damageob = Instantiate(EffectManager_Game.instance.Effectob[5],transform.position,transform.rotation) as GameObject;
				// SetDamage is sent without options, so the number prefab must have a receiver.
				Damageob.SendMessage("SetDamage",Damage);
			}
			else if (BC == BulletCase.KNOCKBACK)
			{
				other.gameObject.SendMessage("Hit_Knockback", Damage, SendMessageOptions.DontRequireReceiver);
				GameObject Damageob = Instantiate(EffectManager_Game.instance.Effectob[5],transform.position,transform.rotation) as GameObject;
				Damageob.SendMessage("SetDamage",Damage);
			}
			
			Instantiate(EffectManager_Game.instance.Effectob[0],transform.position,transform.rotation);
		}
		// An enemy shot damages the player and disappears 0.1 s later.
		if (other.tag == "Player" && BC == BulletCase.ENEMY_NORMAL)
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
