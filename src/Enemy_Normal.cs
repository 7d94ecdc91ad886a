/*
 * Enemy that scales its stats by level and the saved difficulty, waits until the Player-tagged
 * object comes within ActiveDis, then walks toward negative local x. An "Attack" message, which
 * Attack_Trigger_Enemy sends when the player touches its trigger, starts one timed attack. That
 * attack spawns a Bimob bullet carrying DAMAGE and then re-arms the trigger. "Hit" and
 * "Hit_Knockback" messages from Bimob lower HP and update the bar. At zero HP the enemy stops
 * reacting, drops loot and is destroyed five seconds later.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Normal : MonoBehaviour {


    public enum PLAYER_STATE
    {
        IDLE, ATTACK, HIT, MOVE, DEATH
    }

    public bool IMGTYPE;//true == img, false == spine or vector..

    public Animator EnemyAni;
    /*몬스터 능력 변수*/
    public int LV;
    
    public int HP;
    int Max_HP;
    
    public float AT_SPEED;
    public int DAMAGE;
    public float MOVE_SPEED;
    /*몬스터 능력 변수*/
    
    public float ActiveDis;
    
    public GameObject Hpbar_P;
    public GameObject Hpbar;
    
    /// <summary>
    /// Prevents a second attack coroutine from starting while one is still running.
    /// </summary>
    bool Attacking;
    public GameObject AttackTrigger;

    public GameObject Bimob;
    public GameObject Bimpos;

    GameObject Playerob;

    //드랍관련 변수
    public int Gold_Num;
    public int ScrollNum;
    public int ScrollPersent;
    public int ScrollPersent_2;
    public int ScrollPersent_3;
    public int ScrollPersent_4;

    public int PotionPersent;

    public TextMesh Label_Text;

    public PLAYER_STATE Player_state;
	
    void Awake()
    {
        
    }

    /// <summary>
    /// Raises HP, DAMAGE and Gold_Num by a per-level fraction of their base values; difficulty 1 or
    /// 2 first adds 15 or 30 to the level. Example at difficulty 0 with lv 5 and HP 100: 100 +
    /// (int)(100 * 0.22 * 5) = 210. At difficulty 1 the level becomes 20, so HP is 100 + 600 = 700.
    /// Any other difficulty value leaves the stats and the label unchanged.
    /// </summary>
    void LV_ABILITY(int lv)
    {
        switch (PlayerPrefs.GetInt("difficult"))
        {
            case 0:
                Label_Text.text = "LV."+lv;
                HP = HP + (int)(HP * 0.22f * lv);
                DAMAGE = DAMAGE + (int)(DAMAGE * 0.22f * lv);
                Gold_Num = Gold_Num + (int)(Gold_Num * 0.08f * lv);
                break;
            case 1:
                lv = lv + 15;
                Label_Text.text = "LV." + lv;
                HP = HP + (int)(HP * 0.3f * lv);
                DAMAGE = DAMAGE + (int)(DAMAGE * 0.25f * lv);
                Gold_Num = Gold_Num + (int)(Gold_Num * 0.06f * lv);
                break;
            case 2:
                lv = lv + 30;
                Label_Text.text = "LV." + lv;
                HP = HP + (int)(HP * 0.5f * lv);
                DAMAGE = DAMAGE + (int)(DAMAGE * 0.25f* lv);
                Gold_Num = Gold_Num + (int)(Gold_Num * 0.04f * lv);
                break;
        }


        

    }

    // Use this for initialization
    void Start () {
        // Must run before Max_HP is captured, so the bar starts full at the scaled HP.
        LV_ABILITY(LV);

        Max_HP = HP;
        SetHpBAR();

        Playerob = GameObject.FindGameObjectWithTag("Player");

        Attacking = false;
	}

    void CheckDis()
    {
        // Called only from IDLE, so once the player is in range the state becomes MOVE and this
        // check stops.
        if (ActiveDis >= Vector3.Distance(Playerob.transform.position, transform.position))
        {
            Player_state = PLAYER_STATE.MOVE;
        }
    }
	
    void SetHpBAR()
    {
        // The remaining health fraction becomes the bar's x scale, e.g. 30 of 120 gives 0.25.
        float FloatHP = (float)HP / Max_HP;
        Hpbar.transform.localScale = new Vector3(FloatHP,1,1);
    }

	// Update is called once per frame
	void Update () {

        if (Player_state != PLAYER_STATE.DEATH)
        {
            State_();
        }
    }


    void State_()
    {
        switch (Player_state)
        {
            case PLAYER_STATE.IDLE:
                {
                    CheckDis();
                }
                break;

            case PLAYER_STATE.MOVE:
                {
                    // Scaled by Time.timeScale rather than deltaTime, so movement stops when
                    // timeScale is 0 but still varies with frame rate.
                    transform.Translate(-1 * MOVE_SPEED*Time.timeScale, 0, 0);

                    if (IMGTYPE == false)
                    {
                        EnemyAni.SetBool("walk", true);
                    }
                }
                break;

            case PLAYER_STATE.ATTACK:
                {
                    if (IMGTYPE == false)
                    {
                        EnemyAni.SetBool("walk", false);
                    }
                    
                }
                break;

            case PLAYER_STATE.DEATH:
                {
                    
                }
                break;
        }
    }

    /// <summary>
    /// Ignored while an attack is running or after death, so repeated trigger contacts do not stack
    /// attacks.
    /// </summary>
    void Attack()
    {
        if (Attacking == false && Player_state != PLAYER_STATE.DEATH)
        {
            Attacking = true;
            StartCoroutine("ATTACK_");
        }
        
    }

    IEnumerator ATTACK_()
    {
        Player_state = PLAYER_STATE.ATTACK;

        if (IMGTYPE == false)
        {
            EnemyAni.SetTrigger("attack");
        }
        // The attack spans AT_SPEED seconds: 45% wind-up before the bullet spawns and 55%
        // recovery, e.g. AT_SPEED 2 gives 0.9 s and then 1.1 s.
        float ats_1 = 0.45f * AT_SPEED;
        yield return new WaitForSeconds(ats_1);

        float ats_2 = 0.55f * AT_SPEED;

        if (Player_state != PLAYER_STATE.DEATH)
        {
            GameObject Bimob_instan = Instantiate(Bimob, Bimpos.transform.position, transform.rotation) as GameObject;

            
            Bimob_instan.SendMessage("SetDamage", DAMAGE, SendMessageOptions.DontRequireReceiver);
        }
        yield return new WaitForSeconds(ats_2);
        Attacking = false;
        // Re-enables the trigger that Attack_Trigger_Enemy turned off when it fired, which allows
        // the next attack.
        AttackTrigger.SetActive(true);

        if (Player_state != PLAYER_STATE.DEATH)
        {
            Player_state = PLAYER_STATE.MOVE;
        }
    }

    


    void DropItems()
    {
        for (int i = 0; i < Gold_Num; i++)
        {
            Vector3 pos = new Vector3(Random.Range(-0.01f, 0.01f), Random.Range(-0.01f, 0.01f)+0.1f, 0);

            Instantiate(ItemManager.instance.ItemOb[0], transform.position + pos, transform.rotation);
        }

        // Integer roll from 1 to 99, so a PotionPersent of 99 or more always drops a potion and 0
        // never does.
        int Potion = Random.Range(1, 100);

        if (Potion <= (PotionPersent))
        {
            Instantiate(ItemManager.instance.ItemOb[1], transform.position, transform.rotation);
        }
        int Scroll = Random.Range(1, 100);

        // Scales the chance by MAGICFIND as a percentage and stores the result back: ScrollPersent
        // 20 with MAGICFIND 150 becomes 30.
        ScrollPersent = (int)(ScrollPersent * (1 * (PlayerMoveScript.instance.MAGICFIND / 100.0f)));

        if (Scroll <= (ScrollPersent))
        {
            // ScrollNum picks the first scroll; the other three rolls use the fixed indices 1, 2
            // and 3.
            Instantiate(ItemManager.instance.ScrollOb[ScrollNum], transform.position, transform.rotation);
        }

        int Scroll2 = Random.Range(1, 100);

        ScrollPersent_2 = (int)(ScrollPersent_2 * (1 * (PlayerMoveScript.instance.MAGICFIND / 100.0f)));

        if (Scroll2 <= (ScrollPersent_2))
        {
            Instantiate(ItemManager.instance.ScrollOb[1], transform.position, transform.rotation);
        }

        int Scroll3 = Random.Range(1, 100);

        ScrollPersent_3 = (int)(ScrollPersent_3 * (1 * (PlayerMoveScript.instance.MAGICFIND / 100.0f)));

        if (Scroll3 <= (ScrollPersent_3))
        {
            Instantiate(ItemManager.instance.ScrollOb[2], transform.position, transform.rotation);
        }

        int Scroll4 = Random.Range(1, 100);

        ScrollPersent_4 = (int)(ScrollPersent_4 * (1 * (PlayerMoveScript.instance.MAGICFIND / 100.0f)));

        if (Scroll4 <= (ScrollPersent_4))
        {
            Instantiate(ItemManager.instance.ScrollOb[3], transform.position, transform.rotation);
        }
    }

    void Hit(int Damaged)
    {
        // Later hits are ignored once dead; the collider is also disabled at death, which stops
        // further triggers.
        if (Player_state == PLAYER_STATE.DEATH) return;
        HP = HP - Damaged;
        
        

        SetHpBAR();


        Hpbar_P.SetActive(true);

        if (HP <= 0)
        {
            if (IMGTYPE == false)
            {
                EnemyAni.SetTrigger("death");
            }
            else
            {
                // Image-type enemies have no death animation, so the visual object is hidden
                // instead.
                EnemyAni.gameObject.SetActive(false);
            }
            Player_state = PLAYER_STATE.DEATH;
            // The kinematic body and disabled collider keep the corpse from being pushed or hit
            // during the five seconds before it is destroyed.
            GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<Collider2D>().enabled = false;
            Hpbar_P.SetActive(false);
            DropItems();
            
            Destroy(gameObject,5.0f);
        }
        else
        {
            // A hit wakes an idle enemy even when the player is outside ActiveDis.
            if (Player_state == PLAYER_STATE.IDLE)
            {
                Player_state = PLAYER_STATE.MOVE;
            }
        }
    }

    void Hit_Knockback(int Damaged)
    {
        if (Player_state == PLAYER_STATE.DEATH) return;
        HP = HP - Damaged;
        

        SetHpBAR();

        
        Hpbar_P.SetActive(true);

        if (HP <= 0)
        {
            if (IMGTYPE == false)
            {
                EnemyAni.SetTrigger("death");
            }
            else
            {
                EnemyAni.gameObject.SetActive(false);
            }
            Player_state = PLAYER_STATE.DEATH;
            GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<Collider2D>().enabled = false;
            Hpbar_P.SetActive(false);
            DropItems();
            
            Destroy(gameObject, 5.0f);
        }
        else
        {
            // Only an enemy that survives the hit is pushed, by a fixed force toward positive x
            // and y.
            GetComponent<Rigidbody2D>().AddForce(new Vector2(70, 70)); 
            
            if (Player_state == PLAYER_STATE.IDLE)
            {
                Player_state = PLAYER_STATE.MOVE;
            }
        }
    }

    

    
}
