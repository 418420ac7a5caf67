/*
 * Each time this component starts, it overwrites the stored unlocked-levels count with 40.
 */
using UnityEngine;

public class Delit : MonoBehaviour {

    public static Delit myScript;

    void Awake()
    {
        myScript = this;
    }

    void Start () {
        PlayerPrefs.SetInt(playerprefsStrings.unlockedLevls.ToString(), 40);
    }
	
	void Update () {
		
	}
}
