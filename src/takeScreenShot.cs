/*
 * Pressing the key, default G, saves a screenshot named with product name, resolution such as
 * 1920X1080 and a PlayerPrefs counter, which then increments so names don't repeat.
 */
using UnityEngine;

public class takeScreenShot : MonoBehaviour {

    private string resolution;
    public KeyCode key = KeyCode.G;

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown(key))
        {
            resolution = "" + Screen.width + "X" + Screen.height;
            ScreenCapture.CaptureScreenshot(Application.productName + "_ScreenShot-" + resolution + "-" + PlayerPrefs.GetInt("number", 0) + ".png", 1);
          
            PlayerPrefs.SetInt("number",PlayerPrefs.GetInt("number",0)+1);
        }
    }
}
