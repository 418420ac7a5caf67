/*
 * Drives one enemy fighter in a side-on brawl. It sets its health and attack interval from the
 * level and its object name, turns to face the player, and walks along x toward a target point
 * while keeping its spawn y and z. Each frame Update calls MoveToTarget. Only the enemy that
 * EnemyManager holds as selectedEnemy closes in and attacks through StartAttack; the others hold
 * back at the wider distance. GotHit applies damage and plays either a reaction or a death. After
 * a death, After2 hands the selection to another enemy and AfterDead fades the material before
 * destroying the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyCharacter : MonoBehaviour {
    /// <summary>
    /// Point the enemy faces and measures every distance from. Start reads it, so it must be
    /// assigned before Start runs.
    /// </summary>
    public Transform player;
    public Animator _self;
    /// <summary>
    /// Current health. Start overwrites any inspector value and GotHit lowers it. For the selected
    /// enemy, Update shows healthVal / MaxHealth on Healthui.
    /// </summary>
    public float healthVal;
    /// <summary>
    /// Point MoveToTarget walks toward. Only x is chosen from the player's position; y and z are
    /// mostly written back from the spawn values kept in y and z.
    /// </summary>
    public Vector3 target;
    /// <summary>
    /// Set while a hit reaction plays. It blocks further damage and the closing-in logic until
    /// After1 clears it.
    /// </summary>
    bool gotHit;
    /// <summary>
    /// Once set, MoveToTarget returns at once and Update no longer retargets. Both a death in
    /// GotHit and MoveBack set it.
    /// </summary>
    bool dead;
    /// <summary>
    /// Gap along x kept from the player by the enemy that is attacking.
    /// </summary>
    public float minDistancePlayer;
    public float waitTime;

    /// <summary>
    /// How many times a wounded enemy (health 50 or less) may retreat in StartAttack before it
    /// attacks regardless. It is compared with currentMoveBack.
    /// </summary>
    public float canMoveBackFor;
    

    public float strength;
    /// <summary>
    /// Time of the last state change. StartAttack ends an attack once attacktime has passed since
    /// this time.
    /// </summary>
    float currentTime;
    public BoxCollider handcollider1, handCollider2;

    HitReaction _hitReact;
    public float speed;
    public bool fromLeft;

    float reachedDistance;
    /// <summary>
    /// Spawn height and depth, captured in Start and copied into target so that retargeting only
    /// changes x.
    /// </summary>
    float y, z;
    /// <summary>
    /// Retreats used so far. OnEnable resets it to zero.
    /// </summary>
    float currentMoveBack;
    /// <summary>
    /// Time of the last retreat. Update lets an idle enemy become readytoHitPlayer only after more
    /// than 3 s have passed since then.
    /// </summary>
    float waitTimeForEscape;

    enemycharacterState _state;
    /// <summary>
    /// Set by a retreat so that the next StartAttack may attack even at low health. It is cleared
    /// when that attack times out.
    /// </summary>
    bool canHitNow;
    public bool weaponIsThere;
    public MeshFilter weapon;
    public enemyType _type;
    public GameObject mainMesh, extraMesh;

    /// <summary>
    /// Waiting distance along x, used by enemies that are not selected and by retreats.
    /// EnemyCreator sets it, and Start forces 4 when the tutorial flag is "false".
    /// </summary>
    public float distance;

    public Material mat;

    public int selectedWeapon;

    /// <summary>
    /// Seconds an attack lasts before StartAttack returns the state to idle. It is lower on higher
    /// levels.
    /// </summary>
    public float attacktime;

    public Image Healthui;
    public Image healthobj;

    public int MaxHealth;

    public Shader aftershader;

    void OnEnable()
    {
        currentMoveBack = 0;
    }
    void Start()
    {

        // With the tutorial flag "false", enemies wait at 4 units instead of the distance
        // EnemyCreator gave them.
        if (StaticVariables.tutoShown== "false")
        {
            distance = 4;
        }

        weapon.gameObject.SetActive(weaponIsThere);

        if(weaponIsThere)
        {
            // Picks 0 to 4, because the int overload of Random.Range excludes its upper bound.
            selectedWeapon = Random.Range(0, 5);
        }

        // Level bands are checked from the top. For example, level 35 gives 200 health and 0.7 s
        // attacks, level 15 gives 130 and 0.85 s, and level 10 or below gives 100 and 1 s.
        if (StaticVariables.selectedLevel > 30)
        {
            healthVal = 200;
            MaxHealth = 200;
            attacktime = 0.7f;
        }
        else if (StaticVariables.selectedLevel > 20)
        {
            healthVal = 160;
            MaxHealth = 160;
            attacktime = 0.8f;
        }
        else if (StaticVariables.selectedLevel > 10)
        {
            healthVal = 130;
            MaxHealth = 130;
            attacktime = 0.85f;
        }
        else
        {
            healthVal = 100;
            MaxHealth = 100;
            attacktime = 1;
        }

        // An object whose name contains any of these four strings gets 200 health at every level,
        // but keeps the attacktime of its level band.
        if(transform.name.Contains("brawler"))
        {
            healthVal = 200;
            MaxHealth = 200;
        }
        else if (transform.name.Contains("striker"))
        {
            healthVal = 200;
            MaxHealth = 200;
        }
        else if (transform.name.Contains("Enemy3"))
        {
            healthVal = 200;
            MaxHealth = 200;
        }
        else if (transform.name.Contains("Enemy4"))
        {
            healthVal = 200;
            MaxHealth = 200;
        }


        // Reading .material gives this renderer its own material instance, so the fade in
        // changeAlpha changes only this enemy.
        mat = mainMesh.GetComponent<SkinnedMeshRenderer>().material;

        // Faces the player. 90 degrees about y looks toward +x for an enemy on the left, and 270
        // looks toward -x for one on the right.
        if (transform.position.x < player.transform.position.x)
        {
            transform.eulerAngles = new Vector3(0, 90, 0);
            fromLeft = true;
        }
        else
        {
            transform.eulerAngles = new Vector3(0, 270, 0);
            fromLeft = false;
        }

        // The first target stands minDistancePlayer short of the player on the enemy's own side.
        // For example, a player at x 10 with a gap of 1.5 gives target x 8.5 for a left-side
        // enemy.
        if (fromLeft)
        {
            target = player.position - new Vector3(minDistancePlayer, 0, 0);
        }
        else
        {
            target = player.position + new Vector3(minDistancePlayer, 0, 0);
        }

        y = transform.position.y;
        z = transform.position.z;

        target.y = y;
        target.z = z;

        // Registering here lets EnemyManager's After and SetNext choose this enemy.
        EnemyManager._instance._enemies.Add(this);

      
        // Unarmed enemies get kick numbers 0 to 3 and armed ones 4 to 6, because the upper bound
        // is excluded.
        if (!weaponIsThere)
        {
            _self.SetInteger("SelectedkickNumber", UnityEngine.Random.Range(0, 4));
        }
        else
        {
            _self.SetInteger("SelectedkickNumber", UnityEngine.Random.Range(4, 7));
        }


    }

    void Update()
    {

        // Movement runs every frame for every enemy, before the selection check.
        MoveToTarget();

        // An enemy that is not selected only holds a spot distance units from the player, then
        // returns, so it also skips the health bar update below.
        if (EnemyManager._instance.selectedEnemy != this)
        {
            if (!gotHit && !dead)
            {
                if (fromLeft)
                {
                    target.x = player.transform.position.x - distance;
                }
                else
                {
                    target.x = player.transform.position.x + distance;
                }

                target.y = y;
                target.z = z;
            }
           
            return;
        }
        else
        {
            if (!gotHit && !dead)
            {
                // Within 2 units the selected enemy attacks. Farther away, and only when in the
                // readytoHitPlayer state, it closes in to minDistancePlayer.
                float dis = Vector3.Distance(player.transform.position, transform.position);
                if (dis < 2)
                {
                    if (healthVal > 0)
                    {
                        StartAttack();
                    }
                }
                else
                {
                    if (_state == enemycharacterState.readytoHitPlayer)
                    {
                        if (fromLeft)
                        {
                            target.x = player.transform.position.x - minDistancePlayer;
                        }
                        else
                        {
                            target.x = player.transform.position.x + minDistancePlayer;
                        }

                        target.y = y;
                        target.z = z;
                    }
                }

                // waitTimeForEscape starts at 0, so before any retreat this test passes once 3 s
                // of play time have gone by.
                if (_state == enemycharacterState.idle)
                {
                    if ((waitTimeForEscape + 3) < Time.time)
                    {
                        _state = enemycharacterState.readytoHitPlayer;
                        currentTime = Time.time;
                    }
                }
            }
        }

        // Float division of float health by the int maximum, giving a fill from 0 to 1. For
        // example, 65 of 130 gives 0.5.
        Healthui.fillAmount = healthVal / MaxHealth;
    }

    /// <summary>
    /// Hand colliders are on only from the start of an attack in StartAttack. GotHit turns them off
    /// on a hit or a death.
    /// </summary>
    void SetColliders(bool status)
    {
        handcollider1.enabled = status;
        handCollider2.enabled = status;
    }

    /// <summary>
    /// Applies damage from the player's kick and chooses a reaction or a death animation by kick
    /// type.
    /// </summary>
    public void GotHit(kicks _kick, float damage)
    {
        // The gotHit flag blocks damage while it is set; After1 clears it half a second after a
        // hit that leaves the enemy alive.
        if (gotHit)
        {
            return;
        }

        // Restarting currentTime here also pushes back the end of any attack that StartAttack is
        // timing.
        currentTime = Time.time;
        healthVal -= damage;

        // The enemy survives while health stays above zero. For example, 100 health and 40 damage
        // leaves 60 and plays a reaction.
        if (healthVal > 0)
        {
            if(_kick==kicks.LegMiddle3)
            {
                _hitReact = HitReaction.OnStomockHeavy1;
            }
            else if(_kick==kicks.ToCenterPoint)
            {
                _hitReact = HitReaction.OncenterPoint;
            }
            else
            {
                _hitReact = HitReaction.OnHeadHeavy3;
            }
            // Hand colliders go off so a reacting enemy cannot land a hit. The reaction number
            // sent to the animator is the enum's integer value.
            SetColliders(false);
            gotHit = true;
            Invoke("After1", 0.5f);
            _self.SetInteger("SelectedReactNumber", (int)_hitReact);
            _self.SetTrigger("React");

            // Keeps the enemy health value that CharacterControl holds in step.
            CharacterControl._instance.selectedEnemyHealth = healthVal;

            if (fromLeft)
            {
                target.x = player.transform.position.x - minDistancePlayer;
            }
            else
            {
                target.x = player.transform.position.x + minDistancePlayer;
            }
        }
        else
        {
            // Death path: After2 moves the selection on after 0.5 s, and AfterDead starts the fade
            // after 4 s for ToCenterPoint or after 2 s for any other kick.
            SetColliders(false);
            Invoke("After2", 0.5f);

            AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.enemyDie);
         

            // Death animation 1 plays for BackFlipHit and FinishMoveHands, 2 for ToCenterPoint,
            // and 0 for every other kick.
            if (_kick == kicks.BackFlipHit || _kick == kicks.FinishMoveHands)
            {
                _self.SetInteger("SelectedDeadNumber",1);
            }
            else if (_kick == kicks.ToCenterPoint)
            {
                _self.SetInteger("SelectedDeadNumber", 2);
            }
            else
            {
                _self.SetInteger("SelectedDeadNumber", 0);
            }
            _self.SetTrigger("Dead");
            _self.SetBool("Run", false);

            dead = true;

            CharacterControl._instance.selectedEnemyHealth = 0;

            // Disabling the CharacterController takes the body out of its collision handling while
            // it fades.
            GetComponent<CharacterController>().enabled = false;

            if(_kick==kicks.ToCenterPoint)
            {
                Invoke("AfterDead", 4);
                Healthui.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                Invoke("AfterDead", 2);
                Healthui.transform.parent.gameObject.SetActive(false);
            }

            // The target is pushed 0.8 further out, but MoveToTarget returns early once dead is set,
            // so the body does not walk there.
            if (fromLeft)
            {
                target.x = player.transform.position.x - (minDistancePlayer + 0.8f);
            }
            else
            {
                target.x = player.transform.position.x + (minDistancePlayer + 0.8f);
            }
            
        }
        target.y = y;
        target.z = z;
    }

    /// <summary>
    /// Called through Invoke from GotHit. It starts the coroutine by its string name, so that name
    /// must match the method below.
    /// </summary>
    public void AfterDead()
    {
        StartCoroutine("changeAlpha");
    }

    /// <summary>
    /// Each step waits 0.2 s but subtracts only deltaTime * 2, so the fade takes many steps; alpha
    /// starts at 1 and stops once it drops to 0 or below.
    /// </summary>
    IEnumerator changeAlpha()
    {
        // The defeat counter rises as soon as the fade begins, before the object is gone.
        GameManager._instance.enemydefeated++;
        float alpha = 1;
        while (alpha > 0)
        {
            mat.color = new Color(0.5f, 0.5f, 0.5f, alpha);
            // At 60 frames per second each step removes about 0.033, so the loop runs about 30
            // steps of 0.2 s, roughly 6 s of fading.
            alpha -= Time.deltaTime * 2f;
            yield return new WaitForSeconds(0.2f);
        }

       
        yield return new WaitForSeconds(0.2f);
        // Sends an event named EnemyDead through the tracking library.
        Kochava.Tracker.SendEvent("EnemyDead");
        // Destroy takes effect at the end of the frame, so the counter and the save below still
        // run.
        Destroy(this.gameObject);
        StaticVariables.currentNormalEnemyDead++;
        PlayerPrefs.SetInt(playerprefsStrings.normalEnemyDeadCount.ToString(), StaticVariables.currentNormalEnemyDead);
    }

    /// <summary>
    /// Removes this enemy from the live list, then has the manager pick the next target, or
    /// complete the level when no enemies remain.
    /// </summary>
    public void After2()
    {
        EnemyManager._instance._enemies.Remove(this);                
        EnemyManager._instance.SetNext();

    }

    void After1()
    {
        gotHit = false;
    }

    /// <summary>
    /// Places the enemy at once Dis units from the player on its own side, without walking.
    /// </summary>
    public void MoveBack(float Dis)
    {
        if (fromLeft)
        {
            transform.position = player.transform.position - new Vector3(Dis, 0, 0);
        }
        else
        {
            transform.position = player.transform.position + new Vector3(Dis, 0, 0);
        }
        // MoveBack sets dead to true, which stops MoveToTarget and Update's targeting logic for this
        // enemy from then on.
        dead = true;

    }

    /// <summary>
    /// Moves toward target at speed units per second. It sets the Run or BackRun animator flag by
    /// whether the move goes toward or away from the player, with state run while moving and idle
    /// on arrival.
    /// </summary>
    void MoveToTarget()
    {
        if (dead)
        {
            return;
        }
        // Matching the current height makes the arrival check and MoveTowards act only on x and z.
        target.y = transform.position.y;

        reachedDistance = Vector3.Distance(transform.position, target);

        // Within 0.5 units counts as arrived. Checking the current flag first means the animator
        // is written only when the direction changes.
        if (reachedDistance > 0.5f)
        {
            // For a left-side enemy, a target at larger x lies toward the player, so it plays Run;
            // otherwise it plays BackRun. The right-side branch mirrors this.
            if (fromLeft)
            {
                if (target.x > transform.position.x)
                {
                    if(!_self.GetBool("Run"))
                    {
                        _state = enemycharacterState.run;
                        _self.SetBool("Run", true);
                        _self.SetBool("BackRun", false);
                    }                    
                }
                else
                {
                    if(!_self.GetBool("BackRun"))
                    {
                        _state = enemycharacterState.run;
                        _self.SetBool("BackRun", true);
                        _self.SetBool("Run", false);
                    }                    
                }
            }
            else
            {
                if (target.x < transform.position.x)
                {
                    if(!_self.GetBool("Run"))
                    {                        
                        _state = enemycharacterState.run;
                        _self.SetBool("Run", true);
                        _self.SetBool("BackRun", false);
                    }

                }
                else
                {                    
                    if (!_self.GetBool("BackRun"))
                    {
                        _state = enemycharacterState.run;
                        _self.SetBool("BackRun", true);
                        _self.SetBool("Run", false);
                    }
                }
            }
        }
        else
        {
            // On arrival whichever flag is set is cleared and currentTime restarts.
            if (_self.GetBool("Run"))
            {
                _state = enemycharacterState.idle;
                currentTime = Time.time;

                _self.SetBool("Run", false);
            }
            if (_self.GetBool("BackRun"))
            {
                _state = enemycharacterState.idle;
                currentTime = Time.time;

                _self.SetBool("BackRun", false);
            }
        }
        // MoveTowards stops exactly on the target and runs inside the 0.5 band as well. For
        // example, speed 3 at 60 fps moves 0.05 per frame.
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target, step);
    }

    /// <summary>
    /// Runs each frame for the selected enemy while it is within 2 units. It attacks when it can,
    /// and otherwise retreats to the waiting distance.
    /// </summary>
    void StartAttack()
    {
        if(GameManager._instance._state==gameState.levelFailed)
        {
            return;
        }

        // Attacking is allowed above 50 health, once every allowed retreat has been used, or right
        // after a retreat.
        if (healthVal > 50 || currentMoveBack>=canMoveBackFor || canHitNow)
        {
            // A new attack starts only when the state is neither hitting nor run. The Hit trigger
            // is skipped while the player is dead or the tutorial flag is "false", but the
            // colliders, target and state still change.
            if (_state != enemycharacterState.hitting && _state != enemycharacterState.run && healthVal>0)
            {
                if(CharacterControl._instance._state!=playercharacterState.dead)
                {
                    if(StaticVariables.tutoShown != "false")
                    {
                        _self.SetTrigger("Hit");
                    }
                }
                
                SetColliders(true);
                if (fromLeft)
                {
                    target = player.position - new Vector3(minDistancePlayer, 0, 0);
                }
                else
                {
                    target = player.position + new Vector3(minDistancePlayer, 0, 0);
                }
                _state = enemycharacterState.hitting;
                currentTime = Time.time;
            }

            // The attack ends attacktime seconds after it began, for example 0.8 s on levels 21 to
            // 30. It returns to idle, so a later frame in range can start another attack.
            if ((currentTime + attacktime) < Time.time)
            {
                if (_state == enemycharacterState.hitting)
                {
                    canHitNow = false;
                    currentTime = Time.time;
                    _state = enemycharacterState.idle;                                        
                }
            }
        }
        else
        {
            // A retreat is counted only when the target is not already at the waiting spot, so
            // staying in range over many frames spends one retreat per move.
            if (currentMoveBack < canMoveBackFor)
            {
                waitTimeForEscape = Time.time;

                currentTime = Time.time;
                if (fromLeft)
                {
                    if (target.x != (player.transform.position.x - distance))
                    {
                        currentMoveBack++;
                        canHitNow = true;

                        // With more than three enemies, the manager may pass the selection to a
                        // random enemy, which can be this one again.
                        EnemyManager._instance.SetNextFromEnemy();
                        currentTime = Time.time;
                        target.x = player.transform.position.x - distance;
                        
                    }
                }
                else
                {
                    if (target.x != player.transform.position.x + distance)
                    {
                        currentMoveBack++;
                        canHitNow = true;
                        EnemyManager._instance.SetNextFromEnemy();
                        currentTime = Time.time;
                        target.x = player.transform.position.x + distance;
                       
                    }
                }
            }
        }                
    }

    /// <summary>
    /// Plays the armed or unarmed hit sound, then deals strength to the player truncated to int.
    /// For example, 12.7 becomes 12.
    /// </summary>
    public void GiveHit()
    {
        if(weaponIsThere)
        {
            AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.enemyWithWeapon);
        }
        else
        {
            AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.enemyHit1);
        }
        CharacterControl._instance.GotHit((int)strength);
    }
}
