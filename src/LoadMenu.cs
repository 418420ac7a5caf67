using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using GoogleMobileAds.Api;

public class LoadMenu : MonoBehaviour {
	public GameObject LoadingCircle;
	// Use this for initialization
	void Start () {
        Kochava.Tracker.SendEvent("SplashScreenShown");
        // Loading in the background lets Update keep the loading circle spinning. The scene "Menu"
        // must be in the build.
        SceneManager.LoadSceneAsync("Menu");
    }
	
	// Update is called once per frame
	void Update () {
        // Turns 10 degrees every frame, so the spin speed depends on frame rate.
        LoadingCircle.transform.Rotate(0, 0, 10);
	}

	void Load(){
		
	}
}
