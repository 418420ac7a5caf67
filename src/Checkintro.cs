using UnityEngine;

public class CheckIntro : MonoBehaviour {
    public bool IntroShown=false;
    public static CheckIntro _checkintrl;
	// Use this for initialization
	void Start () {
        if (_checkintrl) {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            _checkintrl = this;
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
