/*
 * Drives a tutorial enemy that follows the player along x, reacts to hits and dies. Start turns it
 * toward the player, records its y and z, and sets the first target. After that, Update calls
 * MoveToTarget every frame, which sets Run or BackRun on the animator and steps the transform
 * toward the target. GotHit lowers health, picks a reaction or death animation by kick type, moves
 * the target, and reports health to CharacterControl._instance. After1 ends the hit lock after
 * half a second, and AfterDead destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutoEnemyCharacter : MonoBehaviour
{
    public Transform player;
    private Animator _self;
    public float healthVal;
    /// <summary>
    /// Point the enemy moves toward. Its z is held at the starting z, and its x tracks the player.
    /// </summary>
    public Vector3 target;
    private bool gotHit;
    private bool dead;
    public float minDistancePlayer;
    public float waitTime;
    public float canMoveBackFor;
    public float strength;
    private float currentTime;
    private HitReaction _hitReact;
    public float speed;
    /// <summary>
    /// True when the enemy started left of the player. It decides which side of the player the
    /// target sits on and which direction counts as forward Run.
    /// </summary>
    private bool fromLeft;
    float reachedDistance;
    /// <summary>
    /// Starting y and z from Start. They are written back into target so that following the player
    /// only changes x.
    /// </summary>
    float y;
    float z;
    enemycharacterState _state;
    float currentMoveBack;
    float waitTimeForEscape;
    bool canHitNow;
    public bool weaponIsThere;
    public MeshFilter weapon;
    public enemyType _type;
    public int selectedTextureType;
    public GameObject mainMesh;
    public GameObject extraMesh;
    /// <summary>
    /// Gap kept from the player's x while following in Update. On a hit, minDistancePlayer is used
    /// instead.
    /// </summary>
    public float distance;

    private void OnEnable()
    {
        currentMoveBack = 0;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The weapon mesh shows only when weaponIsThere is set, and the same flag picks the kick
        // range below.
        weapon.gameObject.SetActive(weaponIsThere);
        healthVal = 100f;
        _self = GetComponentInChildren<Animator>();
        // Hides extraMesh for certain texture variants of each enemy type. _enemy1 and types past
        // _enemy5 leave it untouched.
        switch (_type)
        {
            case enemyType._enemy1:
                break;
            case enemyType._enemy2:
                if (selectedTextureType == 1 || selectedTextureType == 2) { extraMesh.SetActive(false); }
                break;
            case enemyType._enemy3:
                if (selectedTextureType == 2) { extraMesh.SetActive(false);  }
                break;
            case enemyType._enemy4:
                if (selectedTextureType == 1) { extraMesh.SetActive(false); }
                break;
            case enemyType._enemy5:
                if (selectedTextureType == 1) { extraMesh.SetActive(false); }
                break;
        }
        // Yaw 90 faces +x, used when the enemy is left of the player; yaw 270 faces -x.
        if (transform.position.x < player.transform.position.x)
        {
            transform.eulerAngles = new Vector3(0, 90, 0);
            fromLeft = true;
        }
        else { transform.eulerAngles = new Vector3(0, 270, 0); fromLeft = false; }
        // The target stops minDistancePlayer short of the player on the enemy's side. For example,
        // a player at x 5 with minDistancePlayer 1.5 gives 3.5 from the left or 6.5 from the
        // right.
        if (fromLeft) { target = player.position - new Vector3(minDistancePlayer, 0, 0); }
        else { target = player.position + new Vector3(minDistancePlayer, 0, 0); }
        y = transform.position.y;
        z = transform.position.z;
        target.y = y;
        target.z = z;
        // Integer Random.Range excludes its max, so unarmed kicks are 0 to 3 and armed kicks are 4
        // to 6.
        if (!weaponIsThere) { _self.SetInteger("SelectedkickNumber", Random.Range(0, 4)); }
        else { _self.SetInteger("SelectedkickNumber", Random.Range(4, 7)); }
    }

    // Update is called once per frame
    void Update()
    {
        // The enemy moves before the target is refreshed, so each step uses the previous frame's
        // target.
        MoveToTarget();
        // Following pauses while hit-locked or dead, so the target set in GotHit stays in place
        // until After1 clears gotHit.
        if (!gotHit && !dead)
        {
            if (fromLeft) { target.x = player.transform.position.x - distance; }
            else { target.x = player.transform.position.x + distance; }
            target.y = y;
            target.z = z;
        }
    }
    void SetColliders(bool status)
    {
    }
    /// <summary>
    /// Health starts at 100 in Start. It returns at once while gotHit is set: for half a second
    /// after a hit that leaves it alive.
    /// </summary>
    public void GotHit(kicks _kick, float damage)
    {
        if (gotHit) { return; }
        currentTime = Time.time;
        healthVal -= damage;
        if (healthVal > 0)
        {
            // LegMiddle3 maps to OnStomockHeavy1, ToCenterPoint maps to OncenterPoint, and any
            // other kick maps to OnHeadHeavy3.
            if (_kick == kicks.LegMiddle3)
            {
                _hitReact = HitReaction.OnStomockHeavy1;
            }
            else if (_kick == kicks.ToCenterPoint) { _hitReact = HitReaction.OncenterPoint; }
            else { _hitReact = HitReaction.OnHeadHeavy3; }
            SetColliders(false);
            gotHit = true;
            // Besides blocking further hits, the gotHit lock stops Update from retargeting until
            // After1 runs.
            Invoke("After1", 0.5f);
            // The int cast relies on HitReaction's declaration order matching the animator's
            // reaction indices.
            _self.SetInteger("SelectedReactNumber", (int)_hitReact);
            _self.SetTrigger("React");
            CharacterControl._instance.selectedEnemyHealth = healthVal;
            // Places the target at minDistancePlayer from the player rather than at distance.
            if (fromLeft) { target.x = player.transform.position.x - minDistancePlayer; }
            else { target.x = player.transform.position.x + minDistancePlayer; }
        }
        else
        {
            SetColliders(false);
            Invoke("After2", 0.5f);
            // Death animation index: 1 for BackFlipHit or FinishMoveHands, 2 for ToCenterPoint,
            // and 0 for anything else.
            if(_kick == kicks.BackFlipHit || _kick == kicks.FinishMoveHands) { _self.SetInteger("SelectedDeadNumber",1); }
            else if (_kick == kicks.ToCenterPoint) { _self.SetInteger("SelectedDeadNumber", 2); }
            else
            {
                _self.SetInteger("SelectedDeadNumber", 0);
            }
            _self.SetTrigger("Dead");
            _self.SetBool("Run", false);
            // dead makes MoveToTarget return at once and stops Update from following the player.
            dead = true;
            CharacterControl._instance.selectedEnemyHealth = 0;
            GetComponent<CharacterController>().enabled = false;
            // A ToCenterPoint death lingers 4 seconds before the object is destroyed; other deaths
            // linger 2 seconds.
            if (_kick == kicks.ToCenterPoint) { Invoke("AfterDead", 4f); }
            else { Invoke("AfterDead", 2f); }
            if (fromLeft) { target.x = player.transform.position.x - (minDistancePlayer + 0.8f) ; }
            else { target.x = player.transform.position.x + (minDistancePlayer + 0.8f); }
        }
        target.y = y;
        target.z = z;
    }
    void AfterDead()
    {
        // Destroys the whole enemy object, not only this component.
        Destroy(gameObject);
    }
    void After2()
    {
    }
    void After1()
    {
        gotHit = false;
    }
    void MoveToTarget()
    {
        if (dead) { return; }
        // Copying the current y into target makes the distance check and MoveTowards ignore any
        // vertical gap.
        target.y = transform.position.y;
        
        // For example, an enemy at x 2 with its target at x 3 gives a distance of 1, so it keeps
        // running.
        reachedDistance = Vector3.Distance(transform.position, target);
        // Beyond 0.5 units it runs: Run when the target lies toward the player's side, BackRun
        // otherwise, clearing the other. Within 0.5 both flags are cleared.
        if (reachedDistance > 0.5)
        {
            if (fromLeft)
            {
                if (target.x > transform.position.x)
                {
                    // Animator flags are written only when they change state, not every frame.
                    if (!_self.GetBool("Run"))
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
            else
            {
                if (target.x < transform.position.x)
                {
                    if (!_self.GetBool("Run"))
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
            if (_self.GetBool("Run"))
            {
                _state = enemycharacterState.idle;
                // Records when the enemy stopped running.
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
        // The step is speed scaled by frame time. MoveTowards never overshoots, so the enemy lands
        // exactly on the target.
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target, step);
    }
    public void GiveHit()
    {
    }
}
