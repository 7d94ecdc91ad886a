/*
 * Controls the player in battle. Start calls GetPlayerData, which builds stats from base abilities
 * plus artifact percentages, activates the skin from the Character preference, loads the auto and
 * fast settings, and fills three skill slots plus a potion slot. While GameScript.Game_State is 0,
 * Update moves the player, advances the cooldown timers and toggles the ready effects. Input
 * handlers call rightmove, leftmove, fire and the skill methods, and other objects deliver Hit,
 * GetPotion and GetScroll by message. instance is set in Start, so scripts that read it must run
 * after that.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using System;
using System.Collections.Generic;

using UnityEngine.Advertisements;

public class PlayerMoveScript : MonoBehaviour {

	/// <summary>
	/// Set to the most recently started player; SkillOb and SkillOb_Etc read it.
	/// </summary>
	public static PlayerMoveScript instance;
	public GameObject[] PlayerSkin;
	public float speed = 6.0f;
	public float MOVE_ = 0;
	public GameObject Hpbar_P,Hpbar;
	public int HP;
	public int Max_HP = 0;
	public int POTION = 0;
	public int POTION_HEALING;

	public int CRITICAL = 0;
	public int CRITICAL_DAMAGE = 0;
	public int GET_GOLD = 0;
	public int LIFE_STEAL = 0;

	public int DAMAGE = 0;
	public float AT_SPEED = 0;
	public int DEFENSE = 0;
	public int MAGICFIND = 0;

	public enum PLAYER_STATE {IDLE, ATTACK, HIT, MOVE, DEATH};


	private Vector2 moveDirection = Vector2.zero;

	public GameObject Bimob;
	public GameObject Bimpos;
	[HideInInspector]
	public int WeaponTYPE = 0;

	public GameObject PlayerOb;
	public GameObject Efob;
	public GameObject EfPOS;
	[HideInInspector]
	public Animator PlayerAni;

	private bool Moveing = false;
	private bool Attacking = false;
	public bool Skilling = false;

	public GameObject AttackTrigger;
	
	public bool AutoMove = false;
	public bool Move2X = false;

	private int[] Skill_Num = new int[3];

	/// <summary>
	/// Cooldown lengths in seconds for skill slots 0 to 2 and for the potion in slot 3.
	/// ColdTime_Stream holds the time elapsed since each slot was last used, and a slot is ready
	/// once elapsed time exceeds its length.
	/// </summary>
	public float[] ColdTime = new float[4];
	private float[] ColdTime_Stream = new float[4];

	public UISprite[] SkillSprite = new UISprite[4];
	public UISprite[] SkillSprite_Gray = new UISprite[4];

	public GameObject[] SkillEFOb = new GameObject[4];

	public PLAYER_STATE Player_state = PLAYER_STATE.IDLE;
	public AudioClip SFX_ATTACK;

	public bool UNDEAD = false;

	private void AutoFast_Load()
	{
		
				// Missing keys read as 0, so auto play and fast play start off.
				if(PlayerPrefs.GetInt("autoplay") == 0)
				{
					AutoMove = false;
				}else AutoMove = true;
				
				if(PlayerPrefs.GetInt("fastplay") == 0)
				{
					Move2X = false;
				}else Move2X = true;
	}

	private void GetPlayerData()
	{
		float[] AbilityInitial = DataBaseScript.instance.PlayerAbilityGet();

		float[] af = DataBaseScript.instance.DataGetArtipackMix();

		// Artifact bonuses are percentages of base stats: base HP 200 with af[0] of 15 adds 30,
		// giving 230. Base and bonus are truncated to int separately. Magic find, critical, gold
		// and life steal take artifact values as flat additions.
		float hppp = AbilityInitial[2]*af[0]/100;
		float defadded = AbilityInitial[4]*af[1]/100;
		float dameadded = AbilityInitial[3]*af[2]/100;
		float magicadded = af[6];

		HP = (int)AbilityInitial[2]+(int)hppp;
		DAMAGE = (int)AbilityInitial[3]+(int)dameadded;
		DEFENSE = (int)AbilityInitial[4]+(int)defadded;
		AT_SPEED = AbilityInitial[5];
		MAGICFIND = (int)AbilityInitial[6]+(int)magicadded;
		// The weapon type comes from the weapon in the first sword slot; types 0 and 1 never proc
		// in WeaponSkill.
		WeaponTYPE = DataTableManager.Instance.refWeapon[Singleton<DataManager>.Instance.gameData.Sword_Index[0]].ITME_TYPE;

		// Critical chance starts at 10 and critical damage at 50 before artifact bonuses are
		// added.
		CRITICAL = 10+(int)af[3];
		CRITICAL_DAMAGE = 50+(int)af[4];
		GET_GOLD = (int)af[5];
		LIFE_STEAL = (int)af[7];

		// This overrides the inspector value; Move applies it once per frame, not per second.
		speed = 0.012f;
		

		POTION = Singleton<DataManager>.Instance.gameData.player_potion;
		int Potion_LevelInt = Singleton<DataManager>.Instance.gameData.UpgradeLv[1];
		
		POTION_HEALING = DataBaseScript.instance.PlayerUpgradeGet(1, Potion_LevelInt);
			
		// Only the selected skin stays active, and its Animator receives every animation call; the
		// stored index must lie within PlayerSkin.
		int CharI = PlayerPrefs.GetInt("Character");
				for(int i= 0; i < PlayerSkin.Length; i++)
				{
					PlayerSkin[i].SetActive(false);
				}
		PlayerSkin[CharI].SetActive(true);
		PlayerAni = PlayerSkin[CharI].GetComponent<Animator>();
		
		AutoFast_Load();
			// Fast play is a global 1.5x time scale, which also speeds up coroutine waits and
			// cooldown timers.
			if(Move2X)
			{
				Time.timeScale = 1.5f;
			}
			else Time.timeScale = 1.0f;
			
			int[] skillsstreaming = DataBaseScript.instance.PlayerCharacterSkillGet(CharI);
			
			ColdTime[0] = DataBaseScript.instance.PlayerSkillCooldown(skillsstreaming[0]);
			ColdTime[1] = DataBaseScript.instance.PlayerSkillCooldown(skillsstreaming[1]);
			ColdTime[2] = DataBaseScript.instance.PlayerSkillCooldown(skillsstreaming[2]);
			// The potion slot always has a fixed 1.5-second cooldown.
			ColdTime[3] = 1.5f;

			Skill_Num[0] = skillsstreaming[0];
			Skill_Num[1] = skillsstreaming[1];
			Skill_Num[2] = skillsstreaming[2];
			
			SkillSprite[0].spriteName = "S"+Skill_Num[0];
			SkillSprite[1].spriteName = "S"+Skill_Num[1];
			SkillSprite[2].spriteName = "S"+Skill_Num[2];
			
			SkillSprite_Gray[0].spriteName = "S"+Skill_Num[0];
			SkillSprite_Gray[1].spriteName = "S"+Skill_Num[1];
			SkillSprite_Gray[2].spriteName = "S"+Skill_Num[2];
			
			
	}	

	void Start()
	{
		instance = this;
		GetPlayerData();
		MOVE_ = 0.0f;
		Attacking = false;
		Skilling = false;
		
		// Max HP is fixed at the boosted starting HP, so heals and potions are capped there.
		Max_HP = HP;
		SetHpBAR();

		// Elapsed timers start at 0, so every skill and the potion begin on cooldown.
		ColdTime_Stream[0] = 0.0f;
		ColdTime_Stream[1] = 0.0f;
		ColdTime_Stream[2] = 0.0f;
		ColdTime_Stream[3] = 0.0f;

	
		
	}

	void Update () 
	{
		if(GameScript.Game_State == 0)
		{
			
				// Auto play calls rightmove every frame, and rightmove halts movement while an
				// attack is running.
				if(AutoMove)
				{
					rightmove();
				}
				else
				{
					
				}
				
			
			Move();
			Coldtimemove();
			CheckSkillEF();
		}
	}

	private void Coldtimemove()
	{
		ColdTime_Stream[0]+=Time.deltaTime;
		ColdTime_Stream[1]+=Time.deltaTime;
		ColdTime_Stream[2]+=Time.deltaTime;
		ColdTime_Stream[3]+=Time.deltaTime;

		// Fill is elapsed time over cooldown length, so 3 s into a 6 s cooldown shows half full;
		// the value keeps growing past 1 once the slot is ready.
		float TIME1 = ColdTime_Stream[0] / ColdTime[0];
		float TIME2 = ColdTime_Stream[1] / ColdTime[1];
		float TIME3 = ColdTime_Stream[2] / ColdTime[2];
		float TIME4 = ColdTime_Stream[3] / ColdTime[3];

		SkillSprite[0].fillAmount = TIME1;
		SkillSprite[1].fillAmount = TIME2;
		SkillSprite[2].fillAmount = TIME3;
		SkillSprite[3].fillAmount = TIME4;

	}
	private void Move()
	{
		// There is no deltaTime here; multiplying by timeScale makes fast play move 1.5 times as
		// far per frame.
		transform.Translate(MOVE_*speed*Time.timeScale,0,0);
	}
	private void SET_to2x()
	{
		if(Move2X)
		{
			PlayerPrefs.SetInt("fastplay",1);
		}
		else
		{
			PlayerPrefs.SetInt("fastplay",0);
		}
		
	}
	private void SET_auto()
	{
		if(AutoMove)
		{
			PlayerPrefs.SetInt("autoplay",1);
		}
		else
		{
			PlayerPrefs.SetInt("autoplay",0);
		}
		
	}


	private void to2x()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		// The toggle reads the current time scale rather than Move2X, then saves the choice to
		// PlayerPrefs.
		if(Time.timeScale == 1.0f)
		{
			Time.timeScale = 1.5f;
			Move2X = true;
		}
		else 
		{
			Time.timeScale = 1.0f;
			Move2X = false;
		}
		SET_to2x();
	}
	private void toauto()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		if(AutoMove)
		{
			AutoMove = false;
		}
		else
		{
			AutoMove = true;
		}
		SET_auto();
	}
	public void rightmove()
	{
		// Walking right is blocked during an attack, but leftmove has no such check.
		if(!Attacking)
		{
			MOVE_ = 1.0f;
			PlayerOb.transform.localScale = new Vector3(1,1,1);
			PlayerAni.SetBool("walk",true);
		}
		else MOVE_ = 0.0f;
	}

	public void leftmove()
	{
		PlayerOb.transform.localScale = new Vector3(-1,1,1);
		MOVE_ = -1.0f;
		PlayerAni.SetBool("walk",true);
	}
	public void moveout()
	{
		MOVE_ = 0.0f;
		PlayerAni.SetBool("walk",false);
	}

	public void fire()
	{
		// Attacking stays true until ATTACK_ finishes, so presses during an attack are ignored.
		if(!Attacking)
		{
			if(Player_state != PLAYER_STATE.DEATH)
			{
				Attacking = true;
				StartCoroutine("ATTACK_");
			}
		}
	}

	private void skill1()
	{
		// A slot fires only when elapsed time exceeds its cooldown and its skill id is not 0. The
		// timer resets even when the player is dead and nothing is cast.
		if(ColdTime[0] < ColdTime_Stream[0] && Skill_Num[0] != 0)
		{
			
			if(Player_state != PLAYER_STATE.DEATH)
			{
				StartCoroutine("WaitSkill_1");
				Instantiate(Efob,EfPOS.transform.position,transform.rotation);
			}
				
			ColdTime_Stream[0] = 0.0f;
		}	
	}

	IEnumerator WaitSkill_1()
	{
		// The skill prefab spawns 0.3 s after the cast effect. It is the entry in
		// EffectManager_Game.Skillob indexed by the skill id, placed at Bimpos, and it receives
		// DAMAGE as it is at that moment.
		yield return new WaitForSeconds(0.3f);
		PlayerAni.SetTrigger("skill");
		int skillnum_ins = Skill_Num[0];
		GameObject Bimob_instance = Instantiate(EffectManager_Game.instance.Skillob[skillnum_ins],Bimpos.transform.position,transform.rotation) as GameObject;
				Bimob_instance.SendMessage("SetDamage",DAMAGE,SendMessageOptions.DontRequireReceiver);
	}

	private void skill2()
	{
		

		if(ColdTime[1] < ColdTime_Stream[1] && Skill_Num[1] != 0)
		{
			
			if(Player_state != PLAYER_STATE.DEATH)
			{
				StartCoroutine("WaitSkill_2");
				Instantiate(Efob,EfPOS.transform.position,transform.rotation);
				
				
				
			}
				
			ColdTime_Stream[1] = 0.0f;
		}	


		
	}
	IEnumerator WaitSkill_2()
	{
		yield return new WaitForSeconds(0.3f);
		PlayerAni.SetTrigger("skill");
		int skillnum_ins = Skill_Num[1];
		GameObject Bimob_instance = Instantiate(EffectManager_Game.instance.Skillob[skillnum_ins],Bimpos.transform.position,transform.rotation) as GameObject;
				Bimob_instance.SendMessage("SetDamage",DAMAGE,SendMessageOptions.DontRequireReceiver);
	}
	private void skill3()
	{
		if(ColdTime[2] < ColdTime_Stream[2] && Skill_Num[2] != 0)
		{
			
			if(Player_state != PLAYER_STATE.DEATH)
			{
				StartCoroutine("WaitSkill_3");
				Instantiate(Efob,EfPOS.transform.position,transform.rotation);
			}
				
			ColdTime_Stream[2] = 0.0f;
		}	
	}
	IEnumerator WaitSkill_3()
	{
		yield return new WaitForSeconds(0.3f);
		PlayerAni.SetTrigger("skill");
		int skillnum_ins = Skill_Num[2];
		GameObject Bimob_instance = Instantiate(EffectManager_Game.instance.Skillob[skillnum_ins],Bimpos.transform.position,transform.rotation) as GameObject;
				Bimob_instance.SendMessage("SetDamage",DAMAGE,SendMessageOptions.DontRequireReceiver);
	}
	private void skill4()
	{
		// A potion needs a finished cooldown, at least one potion and HP below max. Healing is
		// clamped, so HP 90 of 100 with healing 30 ends at 100.
		if(ColdTime[3] < ColdTime_Stream[3] && POTION > 0 && HP < Max_HP)
		{
			if(Player_state != PLAYER_STATE.DEATH)
			{
				
				Instantiate(EffectManager_Game.instance.Effectob[4],transform.position,transform.rotation);
				POTION--;
				if(HP+POTION_HEALING < Max_HP) HP+=POTION_HEALING;
				else HP = Max_HP;
				
				SetHpBAR();

			}
				
			ColdTime_Stream[3] = 0.0f;
		}	
	}

	public void Skill_Heal(int healint)
	{
		if(Player_state != PLAYER_STATE.DEATH)
			{
				if(HP+healint < Max_HP) HP+=healint;
				else HP = Max_HP;
				
				SetHpBAR();
			}
	}

	public void Skill_Undead(float undeadtime)
	{
		if(Player_state != PLAYER_STATE.DEATH)
			{
				// Overlapping calls start separate coroutines, and the first one to finish clears
				// UNDEAD even if a later one is still running.
				StartCoroutine("UNDEAD_",undeadtime);
			}
	}

	IEnumerator UNDEAD_(float TimeUndead)
	{
		UNDEAD = true;
		yield return new WaitForSeconds(TimeUndead);
		UNDEAD = false;
	}

	IEnumerator SKILL_()
	{
				
		// This casts skill prefab 0 after 0.15 s, then pulses AttackTrigger off and on.
		PlayerAni.SetTrigger("skill");
		AttackTrigger.SetActive(false);
		yield return new WaitForSeconds(0.15f);
		Skilling = false;
		
		GameObject Bimob_instance = Instantiate(EffectManager_Game.instance.Skillob[0],Bimpos.transform.position,transform.rotation) as GameObject;
		Bimob_instance.SendMessage("SetDamage",DAMAGE,SendMessageOptions.DontRequireReceiver);
		
		yield return new WaitForSeconds(0.3f);
		AttackTrigger.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		AttackTrigger.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		AttackTrigger.SetActive(true);

	}

	IEnumerator ATTACK_()
	{
		if(PlayerPrefs.GetInt("effectoff") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(SFX_ATTACK);
		}
		
		// Every attack advances all four cooldowns by 0.3 s.
		ReduceColdtime();

				
		PlayerAni.SetTrigger("attack");
		// AT_SPEED is the whole attack time, split 35/65 around the projectile spawn: with 1.0,
		// the projectile appears after 0.35 s and the next attack is allowed 0.65 s later.
		float ats_1 = 0.35f *AT_SPEED;

		yield return new WaitForSeconds(ats_1);
		
		float ats_2 = 0.65f *AT_SPEED;
		
		GameObject Bimob_instance = Instantiate(Bimob,Bimpos.transform.position,transform.rotation) as GameObject;
		Bimob_instance.SendMessage("SetDamage",DAMAGE,SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(ats_2);
		
		

		WeaponSkill();
		Attacking = false;
		AttackTrigger.SetActive(true);
	}
	private void WeaponSkill()
	{
		if(WeaponTYPE == 0 || WeaponTYPE == 1)
		{
		}
		else
		{
			int[] Income_WeaponSkill = DataBaseScript.instance.Dataget_WeaponSkill(WeaponTYPE);

			// Integer Range returns 0 to 100, and the skill procs when the chance is at least the
			// roll, so a chance of 20 succeeds on 21 of 101 rolls.
			int randUptype = UnityEngine.Random.Range(0, 101);

			if(Income_WeaponSkill[1] >= randUptype)
			{
				Instantiate(EffectManager_Game.instance.Effectob[8],EfPOS.transform.position,transform.rotation);

				GameObject Bimob_instance = Instantiate(EffectManager_Game.instance.S_Skillob[Income_WeaponSkill[0]],Bimpos.transform.position,transform.rotation) as GameObject;
		
				// Proc damage is a percentage of DAMAGE: 50 with a WS_DAMAGE of 150 gives 75, with
				// integer division truncating.
				int tempskillad = DAMAGE*DataTableManager.Instance.refWeaponSkill[WeaponTYPE].WS_DAMAGE/100;

				Bimob_instance.SendMessage("SetDamage",tempskillad,SendMessageOptions.DontRequireReceiver);
				
			}
			else
			{
			}
			
		}
		
	}	

	private void SetHpBAR()
	{
		// The float cast keeps the ratio fractional, so 45 of 60 HP gives a bar width of 0.75.
		float hpint  = (float)HP / Max_HP; 
		Hpbar.transform.localScale = new Vector3(hpint , 0.5f , 1);
	}

	private void CheckSkillEF()
	{
		if(ColdTime[0] < ColdTime_Stream[0] && Skill_Num[0] != 0) SkillEFOb[0].SetActive(true);
			else SkillEFOb[0].SetActive(false);

		if(ColdTime[1] < ColdTime_Stream[1] && Skill_Num[1] != 0) SkillEFOb[1].SetActive(true);
			else SkillEFOb[1].SetActive(false);

		if(ColdTime[2] < ColdTime_Stream[2] && Skill_Num[2] != 0) SkillEFOb[2].SetActive(true);
			else SkillEFOb[2].SetActive(false);

		// The potion ready effect ignores HP, unlike skill4, which also needs HP below max.
		if(ColdTime[3] < ColdTime_Stream[3] && POTION > 0) SkillEFOb[3].SetActive(true);
			else SkillEFOb[3].SetActive(false);
	}

	private void Hit(int Damaged)
	{
		// While UNDEAD, HP is not reduced, but knockback still applies and HP already at 0 still
		// triggers death.
		if(!UNDEAD) HP -= Damaged;
		Hpbar_P.SetActive(true);
		GetComponent<Rigidbody2D>().AddForce(new Vector2(-30.0f,30.0f));

		// Death freezes physics and collisions, then sets GameScript.Game_State to 8 at once and
		// to 9 three seconds later.
		if(HP <= 0)
		{
			PlayerAni.SetBool("death_",true);
			Player_state = PLAYER_STATE.DEATH;
			GetComponent<Rigidbody2D>().isKinematic = true;
			GetComponent<Collider2D>().enabled = false;
			Hpbar_P.SetActive(false);
			Debug.Log("Death");
			StartCoroutine("WaitGameover");
		}
		else if(!UNDEAD)
		{
			// The bar is redrawn only when damage was actually taken.
			SetHpBAR();
		}
	}
	IEnumerator WaitGameover()
	{
		GameScript.Game_State = 8;
		yield return new WaitForSeconds(3.0f);
		GameScript.Game_State = 9;
	}

	private void GetScroll(int SCR)
	{
		// Adds one to the scroll count at the given index on GameScript.
		GameScript.instance.GET_SCROLL[SCR]++;
	}
	private void GetPotion()
	{
		Debug.Log("Potion Get");
		POTION++;
	}


	private void ReduceColdtime()
	{
		ColdTime_Stream[0] += 0.3f;
		ColdTime_Stream[1] += 0.3f;
		ColdTime_Stream[2] += 0.3f;
		ColdTime_Stream[3] += 0.3f;
	}
}
