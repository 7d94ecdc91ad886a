/*
 * Damage carrier spawned by the player or by an enemy. It removes itself after Destime seconds. On
 * a trigger hit it reads stats from PlayerMoveScript.instance, sends a "Hit" or "Hit_Knockback"
 * message with the computed damage to the struck object, and spawns effect prefabs from
 * EffectManager_Game.instance that are also sent that damage. BC decides which tag reacts: NORMAL
 * and KNOCKBACK react to Enemy, while ENEMY_NORMAL and ENEMY_RANGE react to Player.
 */
using UnityEngine;

public class Bimob : MonoBehaviour {

    public int Damage;
    public float Destime;
    public float Speed;

    public enum BulletCase
    {
        NORMAL,
        KNOCKBACK,
        PASS,
        PASSKNOCKBACK,
        ENEMY_NORMAL,
        ENEMY_RANGE
    }

    public BulletCase BC;

    // Use this for initialization
    void Start () {

        // This lifetime cap applies even if nothing is hit, and the Player branch relies on it
        // because that branch never destroys the bullet.
        Destroy(gameObject,Destime);
	}

    /// <summary>
    /// Receives the "SetDamage" message; Enemy_Normal sends its scaled DAMAGE here right after
    /// instantiating the bullet.
    /// </summary>
    void SetDamage(int intdam)
    {
        Damage = intdam;
    }
	
	// Update is called once per frame
	void Update () {

        if (BC == BulletCase.ENEMY_RANGE)
        {
            // Moves Speed units along local x every frame, so distance per second depends on frame
            // rate; ENEMY_NORMAL bullets do not move here.
            transform.Translate(Speed, 0, 0);
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            if (BC == BulletCase.NORMAL)
            {
                int critical = PlayerMoveScript.instance.CRITICAL;
                int critdam = PlayerMoveScript.instance.CRITICAL_DAMAGE;
                // Integer roll from 0 to 99, so a CRITICAL of 100 or more always crits and 0 never
                // does.
                int per = Random.Range(0, 100);
                int leech = PlayerMoveScript.instance.LIFE_STEAL;

                if (leech > 0)
                {
                    PlayerMoveScript.instance.Skill_Heal(leech);
                }

                if (per < critical)
                {
                    // Integer math: Damage 40 with critdam 50 gives 40 + 2000/100 = 60.
                    int critDamage = Damage + (Damage * critdam / 100);
                    
                    other.gameObject.SendMessage("Hit", critDamage, SendMessageOptions.DontRequireReceiver);
                    GameObject Impact = Instantiate(EffectManager_Game.instance.Effectob[6], transform.position, transform.rotation) as GameObject;

                    Impact.SendMessage("SetDamage",critDamage);
                }
                else
                {
                    other.gameObject.SendMessage("Hit", Damage, SendMessageOptions.DontRequireReceiver);
                    GameObject Impact = Instantiate(EffectManager_Game.instance.Effectob[1], transform.position, transform.rotation) as GameObject;

                    Impact.SendMessage("SetDamage", Damage);
                }

                Instantiate(EffectManager_Game.instance.Effectob[0], transform.position, transform.rotation);
                Destroy(gameObject, 0.1f);
            }

            else if (BC == BulletCase.KNOCKBACK)
            {
                // Knockback bullets skip the critical roll and the life steal heal.
                other.gameObject.SendMessage("Hit_Knockback", Damage, SendMessageOptions.DontRequireReceiver);
                GameObject Impact = Instantiate(EffectManager_Game.instance.Effectob[1], transform.position, transform.rotation) as GameObject;
                
                Impact.SendMessage("SetDamage", Damage);
                Instantiate(EffectManager_Game.instance.Effectob[0], transform.position, transform.rotation);
                Destroy(gameObject, 0.1f);
            }
        }

        if (other.tag == "Player")
        {
            if (BC == BulletCase.ENEMY_NORMAL || BC == BulletCase.ENEMY_RANGE)
            {
                int playerdef = PlayerMoveScript.instance.DEFENSE;
                // Defense reduction, truncated and written back into Damage: Damage 50 with
                // DEFENSE 25 gives 50 * 100/150 = 33.3, which becomes 33.
                Damage = (int)(Damage * (100.0f / (100 + 2 * playerdef)));
                
                // Keeps at least 1 damage when defense rounds the result down to zero; UNDEAD
                // below still overrides it to 0.
                if (Damage <= 0)
                {
                    Damage = 1;
                }


                if (PlayerMoveScript.instance.UNDEAD == true)
                {
                    Damage = 0;
                }


                GameObject Impact = Instantiate(EffectManager_Game.instance.Effectob[2], transform.position, transform.rotation) as GameObject;
                Impact.SendMessage("SetDamage", Damage);

                other.gameObject.SendMessage("Hit", Damage, SendMessageOptions.DontRequireReceiver);

               
                Instantiate(EffectManager_Game.instance.Effectob[3], transform.position, transform.rotation);
            }
        }
    }
}
