/*
 * Holds the list of live enemies and which one may attack, exposed through the static _instance.
 * Enemies add themselves in their Start. After picks the first target 1 s or 3.5 s after start.
 * SetNext picks a random survivor after each death or completes the level when none remain.
 * CreateEnemy spawns more enemies mid-level and runs After again a second later.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour {

    [HideInInspector]
    public List<EnemyCharacter> _enemies;

    public EnemyCharacter selectedEnemy;

    public static EnemyManager _instance;

    public GameObject[] _enemisPrefab;

    public static float demoCount;

    /// <summary>
    /// The first manager to be enabled becomes _instance, and disabling any manager clears it.
    /// </summary>
    void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }
    void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }

    void Start () {

        // The delay gives enemies time to spawn and register before a target is chosen.
        if (StaticVariables.tutoShown == "false")
        {
            Invoke("After", 1);
        }
        else
        {
            Invoke("After", 3.5f);
        }
       
    }

    void After()
    {
        demoCount = 0;

        if (_enemies.Count == 0)
        {
            return;
        }

        // In the tutorial the first right-side enemy in list order is chosen. If there is none,
        // the code falls through to the random pick.
        if (StaticVariables.tutoShown == "false")
        {
            foreach (EnemyCharacter _ene in _enemies)
            {
                if (!_ene.fromLeft)
                {

                    EnemyManager._instance.selectedEnemy = _ene;
                    CharacterControl._instance.selectedEnemyHealth = _ene.healthVal;
                    GameManager._instance.currentTargetCount = _enemies.Count;
                    print("EnemyCount : " + _enemies.Count);
                    return;
                }

            }
        }

        int no = Random.Range(0, _enemies.Count);

        EnemyManager._instance.selectedEnemy = _enemies[no];
        CharacterControl._instance.selectedEnemyHealth = _enemies[no].healthVal;
        GameManager._instance.currentTargetCount = _enemies.Count;
    }

    void Update () {
		
	}

    void SetOneEnemytoHit()
    {       

    }

    /// <summary>
    /// Picks the first left-side enemy in list order, and leaves the selection unchanged when there
    /// is none.
    /// </summary>
    public void SetNextTuto()
    {
        foreach (EnemyCharacter _ene in _enemies)
        {
            if (_ene.fromLeft)
            {

                EnemyManager._instance.selectedEnemy = _ene;
                CharacterControl._instance.selectedEnemyHealth = _ene.healthVal;
                GameManager._instance.currentTargetCount = _enemies.Count;
                break;
            }

        }
    }

    /// <summary>
    /// Called after a dead enemy is removed. An empty list ends the level and clears the selection.
    /// </summary>
    public void SetNext()
    {
        if (_enemies.Count > 0)
        {            
            selectedEnemy = _enemies[Random.Range(0, _enemies.Count)];
        }
        else
        {
            GameManager._instance.OnlevelComplete();
            selectedEnemy = null;
        }
        GameManager._instance.currentTargetCount = _enemies.Count;
    }

    /// <summary>
    /// Reselects only when four or more enemies remain; otherwise the selection stays as it is.
    /// </summary>
    public void SetNextFromEnemy()
    {
        if (_enemies.Count>3)
        {
            selectedEnemy = _enemies[Random.Range(0, _enemies.Count)];
        }
    }


    public void CreateEnemy(enemyType _type,bool fromRight)
    {
        Vector3 playerPos = CharacterControl._instance.transform.position;
        int _index = (int)_type;
        // Integer offset of 5 to 7, because the int Random.Range excludes 8. Both sides end 0.15
        // below the player.
        int distance = Random.Range(5, 8);
        if (fromRight)
        {
            Instantiate(_enemisPrefab[_index], playerPos + new Vector3(distance,-0.15f,0), Quaternion.identity);
        }
        else
        {
            Instantiate(_enemisPrefab[_index], playerPos - new Vector3(distance, 0.15f, 0), Quaternion.identity);
        }

        Invoke("After", 1);

    }
}
