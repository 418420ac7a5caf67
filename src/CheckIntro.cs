using UnityEngine;

/// <summary>
/// Singleton kept across scene loads, so IntroShown survives scene changes on the first instance.
/// </summary>
public class CheckIntro : MonoBehaviour {
    public bool IntroShown=false;
    public static CheckIntro _instance;
	// Use this for initialization
	void Start () {
        // A copy arriving with a later scene load finds the kept instance and destroys itself.
        if (_instance) {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            _instance = this;
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
