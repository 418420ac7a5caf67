/*
 * Drives the player fighter. It reads swipes, or arrow keys, E/R and mouse clicks when forMobile
 * is false, and passes them through the tutorial gate and a timed cooldown. Each accepted swipe
 * becomes an Animator attack, enabled hand or leg colliders, a facing and a small step along
 * target.x. When the selected enemy is the last one and can die to one hit, attacks become slowed
 * finishers with camera changes. Start and After set stats from PlayerPrefs, Update retargets
 * enemies by linecast and restores time scale, and GotHit applies shielded damage ending in death,
 * level failure or a rewarded-video offer.
 */
using UnityEngine;
using UnityEngine.UI;
public class CharacterControl : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance enabled and cleared only by that same instance on disable, so a
    /// second enabled character never replaces it.
    /// </summary>
    public static CharacterControl _instance;
    public Animator _self;
    /// <summary>
    /// While true every TakeInputSwipe call is ignored; Update clears it once Time.time passes
    /// swipeTimeVal.
    /// </summary>
    public bool takenSwipe;
    Vector3 val;
    float swipeTimeVal;
    float enemyDistance;
    /// <summary>
    /// Marks the locally controlled character: only then are keyboard and mouse read and swipe
    /// details sent in multiplayer games.
    /// </summary>
    public bool isMineControl;
    /// <summary>
    /// Read here only in the finisher test against damage; this class never assigns it.
    /// </summary>
    public float selectedEnemyHealth;
    public GameObject handCollider1, handCollider2, legCollider1, legCollider2;
    public float speed, damage;
    public Vector3 target;
    public Transform lineCastTarget;
    public playercharacterState _state;

    public kicks selectedKick;

    /// <summary>
    /// Cooldown length for the swipe just taken: 2 seconds after a finisher, 0.5 after a regular
    /// attack.
    /// </summary>
    public float waitTimetoHit;

    /// <summary>
    /// Blocks MovePlayer steps; it is set only in multiplayer games when the linecast hits
    /// something, and cleared in any mode when it hits nothing.
    /// </summary>
    bool somethingisThere;

    /// <summary>
    /// Read only by the dead-state check in TakeInputSwipe; After sets it one or two seconds after
    /// Start.
    /// </summary>
    bool canHit;

    private void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        // While this stays true the keyboard-and-mouse branch in Update is skipped.
        StaticVariables.forMobile = true;

    }
    private void OnDisable()
    {
        if (_instance == this)
        {
            _instance = null;
        }

    }

    void Start()
    {
        // Both collider pairs start off so nothing connects before an attack enables them.
        SetColliders(false, false);
        // The Animator is taken from the children here, replacing any value assigned in the
        // Inspector.
        _self = GetComponentInChildren<Animator>();
        // Stats are applied a second later in After; until then health stays at this 100.
        playerhealthVal = 100;
        Invoke("After", 1);
        // The first three seconds accept no input: takenSwipe blocks swipes until Update sees
        // Time.time pass swipeTimeVal.
        takenSwipe = true;
        swipeTimeVal = Time.time + 3;
        if (showIntro)
        {
            _self.SetTrigger("ShowIntro");
        }
    }
    void After()
    {
        // With the tutorial already shown hitting is allowed at once; otherwise AfterSomeTime
        // allows it one second later, two seconds after Start.
        if (StaticVariables.tutoShown != "false")
        {
            canHit = true;
        }
        else
        {
            Invoke("AfterSomeTime", 1);
        }
        // Each character index reads its own PlayerPrefs integer n, with a missing key counting as
        // 0, and sets damage = (n + 1) * k and max health = base + (n + 1) * step. For index 0
        // with n = 2, damage is 3 * 4 = 12 and health 100 + 3 * 10 = 130. An index outside 0 to 4
        // leaves damage as it was and health at 100.
        if (PlayerPrefs.GetInt("CurrentPlayer") == 0)
        {
            Debug.Log(PlayerPrefs.GetInt("Ritesh"));
            damage = (PlayerPrefs.GetInt("Ritesh") + 1) * 4;
            Debug.Log(PlayerPrefs.GetInt("Ritesh"));
            Debug.Log("damage" + damage);
            // Current health starts equal to the new maximum, so the health bar ratio begins at 1.
            maxHealth = playerhealthVal = 100 + (PlayerPrefs.GetInt("Ritesh") + 1) * 10;
        }
        if (PlayerPrefs.GetInt("CurrentPlayer") == 1)
        {
            damage = (PlayerPrefs.GetInt("Zayed") + 1) * 4;
            maxHealth = playerhealthVal = 120 + (PlayerPrefs.GetInt("Zayed") + 1) * 14;
        }
        if (PlayerPrefs.GetInt("CurrentPlayer") == 2)
        {
            damage = (PlayerPrefs.GetInt("Dino") + 1) * 5;
            maxHealth = playerhealthVal = 140 + (PlayerPrefs.GetInt("Dino") + 1) * 17;
        }

        if (PlayerPrefs.GetInt("CurrentPlayer") == 3)
        {
            damage = (PlayerPrefs.GetInt("Sohail") + 1) * 5;
            maxHealth = playerhealthVal = 160 + (PlayerPrefs.GetInt("Sohail") + 1) * 20;
        }

        if (PlayerPrefs.GetInt("CurrentPlayer") == 4)
        {
            damage = (PlayerPrefs.GetInt("Sunil") + 1) * 6;
            maxHealth = playerhealthVal = 180 + (PlayerPrefs.GetInt("Sunil") + 1) * 25;
        }
    }
    void AfterSomeTime()
    {
        canHit = true;
    }
    /// <summary>
    /// Kick swipes call this with (false, true) and taps with (true, false), so only the limb used
    /// by the current attack can connect.
    /// </summary>
    void SetColliders(bool hands, bool legs)
    {
        if (hands)
        {
            handCollider1.SetActive(true);
            handCollider2.SetActive(true);
        }
        else
        {
            handCollider1.SetActive(false);
            handCollider2.SetActive(false);
        }
        if (legs)
        {
            legCollider1.SetActive(true);
            legCollider2.SetActive(true);
        }
        else
        {
            legCollider1.SetActive(false);
            legCollider2.SetActive(false);
        }
    }
    public float playerhealthVal;

    public float tVelocity;

    public bool upAlso;

    public bool showIntro;

    public float maxHealth;

    void Update()
    {
        if (_state == playercharacterState.dead)
        {
            return;
        }
        // Outside pause, time scale eases back toward 1 with a two-second smoothing time, which
        // undoes the 0.5 slow motion set by finishers; the pause screen holds it at 0.
        if (!GameManager._instance._uiManager.pauseUi.activeInHierarchy)
            Time.timeScale = Mathf.SmoothDamp(Time.timeScale, 1, ref tVelocity, 2);
        else
            Time.timeScale = 0;

        // Ends the cooldown armed by Start or TakeInputSwipe.
        if (Time.time > swipeTimeVal)
        {
            takenSwipe = false;
        }
        RaycastHit hit;
        // A line from the character to lineCastTarget makes the enemy it crosses EnemyManager's
        // selected enemy, replacing the old selection only when they differ.
        if (Physics.Linecast(transform.position, lineCastTarget.position, out hit))
        {
            if (hit.transform.tag == "Enemy")
            {
                // Reads selectedEnemy.gameObject, so a selected enemy must already exist when the
                // line first hits an enemy.
                if (EnemyManager._instance.selectedEnemy.gameObject != hit.transform.gameObject)
                {
                    EnemyManager._instance.selectedEnemy = hit.transform.gameObject.GetComponent<EnemyCharacter>();
                }
            }
            if (StaticVariables.multiPlayerGame)
            {
                somethingisThere = true;
            }
        }
        else
        {
            somethingisThere = false;
        }
        // Desktop path: arrows map to the four swipes, E and R to left and right kicks with upAlso
        // set, and a click to a tap on the screen half where it lands.
        if (!StaticVariables.forMobile && isMineControl)
        {
            if (!GameManager.usecontrol)
                return;
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                TakeInputSwipe(swipes.left);
            }
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                TakeInputSwipe(swipes.right);
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                TakeInputSwipe(swipes.down);
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                TakeInputSwipe(swipes.up);
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                upAlso = true;
                TakeInputSwipe(swipes.left);
            }
            if (Input.GetKeyDown(KeyCode.R))
            {
                upAlso = true;
                TakeInputSwipe(swipes.right);
            }
            if (Input.GetMouseButtonDown(0))
            {
                // Screen.width / 2 is integer division; on a 1080-pixel-wide screen x below 540 is
                // a left tap.
                if (Input.mousePosition.x < Screen.width / 2)
                {
                    TakeInputSwipe(swipes.tapLeft);
                }
                else
                {
                    TakeInputSwipe(swipes.tapRight);
                }
            }
        }
    }
    void SetControlValue(bool value)
    {
        isMineControl = value;
    }
    void Restore()
    {
        // Undoes the Block tag set by a crouch; invoked one second after it.
        transform.tag = "Player";
    }
    public void TakeInputSwipe(swipes swipe)
    {
        if (_state == playercharacterState.dead && canHit)
        {
            return;
        }
        // Inputs during the cooldown are dropped, not queued.
        if (takenSwipe)
        {
            return;
        }
        // During the tutorial (tutoShown equal to "false") each case accepts only the swipe the
        // tutorial manager asks for and clears its prompt; any other swipe returns without
        // attacking, arming the cooldown or sending a multiplayer message.
        switch (swipe)
        {
            case swipes.down:
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.down)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else
                    {
                        return;
                    }
                }
                // Crouching enables no colliders; it tags the character Block for one second.
                _self.SetTrigger("Crouch");
                Invoke("Restore", 1);
                transform.tag = "Block";
                break;
            case swipes.left:
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.left)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else if (GameManager._instance._tutoManager._direction == direcctionForTuto.leftUp)
                    {
                        // The leftUp step accepts only the E-key variant, which sets upAlso before
                        // calling.
                        if (upAlso)
                        {
                            GameManager._instance._tutoManager.ClearTextAndImage();
                        }

                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // Kicks use the leg colliders, and the character turns to -90 degrees about Y.
                SetColliders(false, true);
                transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                // Finisher test: the last remaining enemy, with health above 0 and at most one
                // hit's damage. With damage 12, health 10 qualifies; health 0, or two enemies
                // left, gives the regular kick.
                if (selectedEnemyHealth <= damage && selectedEnemyHealth > 0 && EnemyManager._instance._enemies.Count == 1)
                {
                    waitTimetoHit = 2;
                    MovePlayer(-0.2f);
                    selectedKick = kicks.BackFlipHit;
                    HandCollider.specialHit = true;
                    // Slow motion for the finisher; Update eases timeScale back to 1.
                    Time.timeScale = 0.5f;
                    // The finisher turns to the other side (90) when the selected enemy is not
                    // fromLeft; the right-swipe finisher mirrors this test.
                    if (!EnemyManager._instance.selectedEnemy.fromLeft)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                    }
                    // Pushes the selected enemy back by 1.4 as part of the finisher.
                    EnemyManager._instance.selectedEnemy.MoveBack(1.4f);
                    _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                    print("Here");
                    CameraEffect._instance.yOffset = 4;
                    CameraEffect._instance.distance = 0;
                }
                else
                {
                    waitTimetoHit = 0.5f;
                    MovePlayer(-0.1f);
                    // upAlso picks the rising special kick over the middle kick; it is reset after
                    // the switch.
                    if (upAlso)
                    {
                        selectedKick = kicks.SpecialLegUp;

                    }
                    else
                    {
                        selectedKick = kicks.LegMiddle3;

                    }

                    _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                }
                _self.SetTrigger("Hit");
                break;
            case swipes.right:
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.right)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else if (GameManager._instance._tutoManager._direction == direcctionForTuto.rightUp)
                    {
                        if (upAlso)
                        {
                            GameManager._instance._tutoManager.ClearTextAndImage();
                        }

                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                SetColliders(false, true);
                transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                // Same finisher test as the left swipe, with a +0.2 step and a different camera
                // set-up (yOffset 0, distance 1, rotZVal 180).
                if (selectedEnemyHealth <= damage && selectedEnemyHealth > 0 && EnemyManager._instance._enemies.Count == 1)
                {
                    waitTimetoHit = 2;
                    MovePlayer(0.2f);
                    selectedKick = kicks.BackFlipHit;
                    HandCollider.specialHit = true;
                    Time.timeScale = 0.5f;
                    if (EnemyManager._instance.selectedEnemy.fromLeft)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                    }
                    EnemyManager._instance.selectedEnemy.MoveBack(1.4f);
                    _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                    print("Here");
                    CameraEffect._instance.yOffset = 0;
                    CameraEffect._instance.distance = 1;
                    CameraEffect._instance.rotZVal = 180;
                }
                else
                {
                    waitTimetoHit = 0.5f;
                    MovePlayer(0.1f);

                    if (upAlso)
                    {
                        selectedKick = kicks.SpecialLegUp;

                    }
                    else
                    {
                        selectedKick = kicks.LegMiddle3;

                    }
                    _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                }

                _self.SetTrigger("Hit");
                break;
            case swipes.tapLeft:
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.tapLeft)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else
                    {
                        return;
                    }
                }
                // Taps use the hand colliders instead of the legs.
                SetColliders(true, false);
                transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                if (selectedEnemyHealth <= damage && selectedEnemyHealth > 0 && EnemyManager._instance._enemies.Count == 1)
                {
                    waitTimetoHit = 2;
                    // Unlike the left swipe, the left-tap finisher steps +0.2 while the regular
                    // left tap steps -0.1.
                    MovePlayer(0.2f);
                    if (!EnemyManager._instance.selectedEnemy.fromLeft)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                    }
                    EnemyManager._instance.selectedEnemy.MoveBack(1.4f);
                    selectedKick = kicks.FinishMoveHands;
                    HandCollider.specialHit = true;
                    Time.timeScale = 0.5f;
                    print("Here");
                    CameraEffect._instance.yOffset = 4;
                    CameraEffect._instance.distance = 0;
                }
                else
                {
                    waitTimetoHit = 0.5f;
                    MovePlayer(-0.1f);
                    selectedKick = kicks.HandSpecialMiddle;
                }

                // Set after the if, so both the finisher and the regular hand move reach the
                // Animator.
                _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                _self.SetTrigger("Hit");
                break;
            case swipes.tapRight:
                // The turn happens before the tutorial check, so a tap rejected by the tutorial
                // still changes facing.
                transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.tap)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else
                    {
                        return;
                    }
                }
                SetColliders(true, false);
                if (selectedEnemyHealth <= damage && selectedEnemyHealth > 0 && EnemyManager._instance._enemies.Count == 1)
                {
                    Debug.Log(Vector3.Distance(transform.position, EnemyManager._instance.selectedEnemy.transform.position));
                    waitTimetoHit = 2;
                    MovePlayer(-0.2f);
                   
                    if (EnemyManager._instance.selectedEnemy.fromLeft)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
                    }
                    EnemyManager._instance.selectedEnemy.MoveBack(1.4f);
                    selectedKick = kicks.FinishMoveHands;
                    HandCollider.specialHit = true;
                    Time.timeScale = 0.5f;
                    print("Here");
                    CameraEffect._instance.yOffset = 0;
                    CameraEffect._instance.distance = 1;
                    CameraEffect._instance.rotZVal = 180;
                }
                else
                {
                    waitTimetoHit = 0.5f;
                    MovePlayer(0.1f);
                    selectedKick = kicks.HandSpecialMiddle;
                }

                _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                _self.SetTrigger("Hit");
                break;
            case swipes.up:
                if (StaticVariables.tutoShown == "false")
                {
                    if (GameManager._instance._tutoManager._direction == direcctionForTuto.up)
                    {
                        GameManager._instance._tutoManager.ClearTextAndImage();
                    }
                    else
                    {
                        return;
                    }
                }
                // The up swipe has no finisher branch: it always plays ToCenterPoint with a 0.5
                // second cooldown and a +0.1 step.
                SetColliders(false, true);
                waitTimetoHit = 0.5f;
                MovePlayer(0.1f);
                selectedKick = kicks.ToCenterPoint;
                _self.SetInteger("SelectedkickNumber", (int)selectedKick);
                _self.SetTrigger("Hit");
                break;
            default:
                break;
        }
        // The guard at the top means takenSwipe is false whenever this is reached, so every
        // completed swipe arms the cooldown from the wait chosen above.
        if (!takenSwipe)
        {
            swipeTimeVal = Time.time + waitTimetoHit;
            takenSwipe = true;
        }
        // upAlso acts as a one-shot modifier for a single attack.
        upAlso = false;
        #region Sending when multiplayer Game.
        if (StaticVariables.multiPlayerGame)
        {
            // SendMessage calls SendSwipeDetail on the components of this GameObject.
            if (isMineControl)
                SendMessage("SendSwipeDetail", swipe);
        }
        #endregion

    }

    /// <summary>
    /// Applies incoming damage val, divided by the shield when the shield is nonzero.
    /// decreaseHealth is an int, so this is integer division: val 25 with shield 2 removes 12.
    /// </summary>
    public void GotHit(int val)
    {
        if (_state == playercharacterState.dead)
        {
            return;
        }
        int decreaseHealth = 0;
        if (GameManager._instance.currentShield != 0)
        {
            decreaseHealth = val / GameManager._instance.currentShield;
        }
        else
        {
            decreaseHealth = val;
        }
        playerhealthVal -= decreaseHealth;
        // The health bar shows current over maximum health, so 65 of 130 gives 0.5.
        GameManager._instance._uiManager.playerHealth.fillAmount = playerhealthVal / maxHealth;
        print(playerhealthVal + "playerhealthVal");
        // At 15 or below the player either dies at once, when offline or with no rewarded video
        // loaded, or is offered the level-fail video. Both branches disable every AudioListener,
        // muting the scene. Health of 16 or more only plays React.
        if (playerhealthVal <= 15)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable || !AdMobManager.rewardBasedVideo.IsLoaded())
            {
                Dead();
                GameManager._instance.OnLevelFail();
                AudioListener[] Listeners;
                Listeners = FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
                foreach (AudioListener Listener in Listeners)
                {
                    Listener.enabled = false;
                }
            }
            else if (AdMobManager.rewardBasedVideo.IsLoaded())
            {
                AudioListener[] Listeners;
                Listeners = FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
                foreach (AudioListener Listener in Listeners)
                {
                    Listener.enabled = false;
                }

                GameManager._instance.Levelfaildvideo();
               
            }
        }
        else if (playerhealthVal <= 0)
        {
            Dead();
            GameManager._instance.OnLevelFail();
        }
        else
        {
            _self.SetTrigger("React");
        }
    }
    /// <summary>
    /// Adds the offset to target.x unless somethingisThere is set.
    /// </summary>
    void MovePlayer(float val)
    {
        if (!somethingisThere)
            target.x += val;
    }

    /// <summary>
    /// After this, Update and GotHit return at once.
    /// </summary>
    public void Dead()
    {
        AudioManager._instance._camAudio.PlayOneShot(AudioManager._instance.heroDie);
        _state = playercharacterState.dead;
        _self.SetTrigger("Dead");
    }

    public void GotHitMultiPlayer(bool fromServer)
    {
        UIManagerMultiPlayer._instance.SetHealth(fromServer);
    }

    /// <summary>
    /// Widens the camera distance by 0.5, outside multiplayer only.
    /// </summary>
    public void OnPunch()
    {
        if (!StaticVariables.multiPlayerGame)
            CameraEffect._instance.camDistanceVal += 0.5f;
    }

    /// <summary>
    /// Fetches the CharacterController on this GameObject on each call and disables it;
    /// StartCollider re-enables it.
    /// </summary>
    public void StopCollider()
    {
        GetComponent<CharacterController>().enabled = false;
    }

    public void StartCollider()
    {
        GetComponent<CharacterController>().enabled = true;
    }

}
