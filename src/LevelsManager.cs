/*
 * Sets up a gameplay level when the scene starts. It activates the chosen player model, sends an
 * analytics event naming the choice, and enables either the selected level object or, in unlimited
 * mode, a fixed endless level. Unity calls Awake, OnEnable and Start in that order, so After's
 * level setup runs before the camera anchors are looked up. In unlimited mode, OnEnable hides the
 * banner ad and spawns random enemies every 10 seconds; otherwise it shows the banner. Start then
 * registers with GameManager and places the camera and the character.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelsManager : MonoBehaviour
{
	public GameObject[] levls;
	public GameObject[] startPos;
	public GameObject[] camPos;
    public GameObject tutoreialObj;
	public List<EnemyCreator> ec = new List<EnemyCreator>();
	public int[] nextEnemyCount;
	public int selectedCam;
	public GameObject[] currentplayer;
	public GameObject [] Enemyes;
	int index;
	 void Awake()
    {
		// PlayerPrefs returns 0 when CurrentPlayer was never saved, so the first entry is the
		// default. The index must lie inside currentplayer.
		int _currentPlayerVal = PlayerPrefs.GetInt("CurrentPlayer");
        currentplayer[_currentPlayerVal].SetActive(true);

		// Only indices 0 to 4 send an event.
		if (_currentPlayerVal ==0)
		{
			Kochava.Tracker.SendEvent ("Retesh Selected");
		}
		else if (_currentPlayerVal ==1)
		{
			Kochava.Tracker.SendEvent ("Zayed Selected");
		}
		else if (_currentPlayerVal ==2)
		{
			Kochava.Tracker.SendEvent ("Dino morea Selected");
		}
		else if (_currentPlayerVal ==3)
		{
			Kochava.Tracker.SendEvent ("Sohail Selected");
		}
		else if(_currentPlayerVal ==4)
		{
			Kochava.Tracker.SendEvent ("Sunil Selected");
		}

        After();
    }
    void OnEnable()
    {
		GameManager._instance.gameover = false;

		// Fills the first three camPos slots with scene objects found by name, overwriting any
		// inspector values; camPos needs at least three slots.
		camPos[0] = GameObject.Find("Cam1Pos");
		camPos[1] = GameObject.Find("Cam1Pos (1)");
		camPos[2] = GameObject.Find("Cam1Pos (2)");
		Time.timeScale = 1;

		if(PlayerPrefs.GetInt("Unlimit")>0)
		{
			if(AdMobManager._AdMobInstance !=null)
		{
			AdMobManager._AdMobInstance.hideBannerAd ();
		}
		
		// Ten or more existing Enemy-tagged objects skip the spawn schedule; the banner has
		// already been hidden.
		if(GameObject.FindGameObjectsWithTag("Enemy").Length>9)
		{
			return;
		}
		// The first spawn is immediate and then repeats every 10 seconds; CreateEnemy stops
		// spawning once gameover is set.
		InvokeRepeating("CreateEnemy",0.0f,10f);
		}
		else if(AdMobManager._AdMobInstance !=null)
		{
			AdMobManager._AdMobInstance.showBannerAd ();
		}
		
    }

	void CreateEnemy()
	{
		if(GameManager._instance.gameover)
			return;
		// Integer Random.Range excludes its upper bound, so index runs from 0 to Length-1. Enemyes
		// must be non-empty.
		index = Random.Range(0,Enemyes.Length);
		Instantiate(Enemyes[index].gameObject);
	}

	void Start()
    {
		GameManager._instance._levelManager=this;
        // Parenting to the chosen anchor and zeroing the local position and rotation copies the
        // anchor's pose. Unparenting afterwards leaves the camera there in world space.
        CameraEffect._instance.transform.parent = camPos[selectedCam].transform;
        CameraEffect._instance.transform.localPosition = Vector3.zero;
        CameraEffect._instance.transform.localRotation = Quaternion.Euler(Vector3.zero);

        // Start points repeat every five levels, so level 7 uses startPos[2]. The character's
        // target is set to the same point.
        CharacterControl._instance.gameObject.transform.position = startPos[StaticVariables.selectedLevel % 5].transform.position;
		CharacterControl._instance.target = startPos[StaticVariables.selectedLevel % 5].transform.position;

        CameraEffect._instance.transform.parent = null;
        // tutoShown is compared as the string "false". This activates levls[selectedLevel] again,
        // on top of After's activation in normal mode.
        if (StaticVariables.tutoShown == "false")
        {
			index = StaticVariables.selectedLevel;
            levls[index].SetActive(true);
			Kochava.Tracker.SendEvent (index+"Level Playing ");
        }
        // Find sees active objects only, so an inactive tutorial keeps the inspector's reference.
        if (tutoreialObj == null)
        {
            tutoreialObj = GameObject.Find("TutoRilal");
        }
        if (StaticVariables.tutoShown == "false")
        {
            tutoreialObj.gameObject.SetActive(true);
        }
    }

	/// <summary>
	/// An Unlimit value below 1 means normal mode: the selected level is activated, and each direct
	/// child's EnemyCreator is appended to ec (null for a child without one).
	/// </summary>
	void After()
	{
		Debug.Log (StaticVariables.selectedLevel);
		if(PlayerPrefs.GetInt("Unlimit") <1)
		{
			index =StaticVariables.selectedLevel;

			levls[index].SetActive(true);
			for(int i=0;i<levls[index].transform.childCount;i++)
			{
				ec.Add(levls[index].transform.GetChild(i).GetComponent<EnemyCreator>());
			}

			//////For charcater1
			if(PlayerPrefs.GetInt("CurrentPlayer") ==0)
			{
				for (int j=0;j<ec.Count;j++)
				{
					// A creator of the listed type is deactivated, while any creator of another
					// type deactivates the last entry. The last entry therefore ends up off unless
					// every entry matches. Example for player 0 with types enemy1, enemy3, enemy5:
					// entry 0 is turned off by its match, and entry 2 by entry 1's mismatch.
					if(ec[j].GetComponent<EnemyCreator>()._type == enemyType._enemy1)
					{
						ec[j].gameObject.SetActive(false);
					}
					else
					{
						ec[ec.Count-1].gameObject.SetActive(false);
					}
				}
			}

			//////For charcater2
			if(PlayerPrefs.GetInt("CurrentPlayer") ==1)
			{
				for (int j=0;j<ec.Count;j++)
				{
					if(ec[j].GetComponent<EnemyCreator>()._type == enemyType._enemy7)
					{
						ec[j].gameObject.SetActive(false);
					}
					else
					{
						ec[ec.Count-1].gameObject.SetActive(false);
					}
				}
			}

			//////For charcater3
			if(PlayerPrefs.GetInt("CurrentPlayer") ==2)
			{
				for (int j=0;j<ec.Count;j++)
				{
					if(ec[j].GetComponent<EnemyCreator>()._type == enemyType._enemy2)
					{
						ec[j].gameObject.SetActive(false);
					}
					else
					{
						ec[ec.Count-1].gameObject.SetActive(false);
					}
				}
			}
			//////For charcater4
			if(PlayerPrefs.GetInt("CurrentPlayer") ==3)
			{
				for (int j=0;j<ec.Count;j++)
				{
					if(ec[j].GetComponent<EnemyCreator>()._type == enemyType._enemy3)
					{
						ec[j].gameObject.SetActive(false);
					}
					else
					{
						ec[ec.Count-1].gameObject.SetActive(false);
					}
				}
			}
			//////For charcater5
			if(PlayerPrefs.GetInt("CurrentPlayer") ==4)
			{
				for (int j=0;j<ec.Count;j++)
				{
					if(ec[j].GetComponent<EnemyCreator>()._type == enemyType._enemy4)
					{
						ec[j].gameObject.SetActive(false);
					}
					else
					{
						ec[ec.Count-1].gameObject.SetActive(false);
					}
				}
			}
			//////For charcater6
			if(PlayerPrefs.GetInt("CurrentPlayer") ==5)
			{
				for (int j=0;j<ec.Count;j++)
				{
					// Players 4 and 5 both filter _enemy4.
					if(ec[j].GetComponent<EnemyCreator>()._type == enemyType._enemy4)
					{
						ec[j].gameObject.SetActive(false);
					}
					else
					{
						ec[ec.Count-1].gameObject.SetActive(false);
					}
				}
			}


		}
		else
		{
			Kochava.Tracker.SendEvent ("Playing Unlimited");

			// Unlimited mode uses levls[40], so levls needs at least 41 entries, and ec stays
			// empty.
			levls[40].SetActive(true);
			
		}
	}

}
