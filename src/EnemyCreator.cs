/*
 * Spawns one enemy prefab of the chosen type beside the player at scene start and copies its own
 * inspector settings onto the new EnemyCharacter. The spawn sits 10 units to either side normally,
 * or 3 to the right and 6 to the left when the tutorial flag is "false". Each creator raises the
 * shared demoCount by 0.5, so enemies spawned later wait farther out.
 */
using UnityEngine;

public class EnemyCreator : MonoBehaviour{

    public enemyType _type;
    public bool fromRight;
    public float hitPower;
    public float canGoBackFor;

    GameObject _ob;

    public float y, z, distance,waitTime;

    public int selectedTexture, selectedWeapon;
    void Start()
    {
        // When the saved Unlimit value is positive, this spawner object is destroyed after 2 s,
        // but the spawn below still happens.
        if (PlayerPrefs.GetInt("Unlimit") > 0)
        {
            Destroy(this.gameObject, 2);
        }
        Vector3 playerPos = GameObject.FindGameObjectWithTag("Player").transform.position;

       
        if (StaticVariables.tutoShown!="false")
        {
            if (fromRight)
            {
                // Negating the whole vector on the left side means both sides end y below the
                // player. For example, y 0.15 and z 0 give offsets (10, -0.15, 0) and (-10, -0.15,
                // 0).
                _ob = Instantiate(EnemyManager._instance._enemisPrefab[(int)_type], playerPos + new Vector3(10, -y, z), Quaternion.identity);
            }
            else
            {
                _ob = Instantiate(EnemyManager._instance._enemisPrefab[(int)_type], playerPos - new Vector3(10, y, z), Quaternion.identity);
            }
        }
        else
        {
            if (fromRight)
            {
                _ob = Instantiate(EnemyManager._instance._enemisPrefab[(int)_type], playerPos + new Vector3(3, -y, z), Quaternion.identity);
            }
            else
            {
                _ob = Instantiate(EnemyManager._instance._enemisPrefab[(int)_type], playerPos - new Vector3(6, y, z), Quaternion.identity);
            }

        }
        
        

        EnemyCharacter _ene = _ob.GetComponent<EnemyCharacter>();
        
        EnemyManager.demoCount += 0.5f;

        
        _ene.strength = hitPower;
        _ene.canMoveBackFor = canGoBackFor;
        _ene._type = _type;
        _ene.player = CharacterControl._instance.transform;
        // In the order their Start methods run, the first creator gives distance 7.5, the second
        // 8, and so on. EnemyManager.After resets demoCount to 0.
        _ene.distance = 7 + EnemyManager.demoCount;
        _ene.waitTime = waitTime;
        
        _ene.selectedWeapon = selectedWeapon;
    }
}
