/*
 * Captures the whole screen into a new texture and passes it to OnScreenshotReady.
 */
using System;
using System.Collections;
using UnityEngine;

public class SA_ScreenShotMaker : SA_Singleton<SA_ScreenShotMaker> {
   

    public Action<Texture2D> OnScreenshotReady;

    public void GetScreenshot() {
        StartCoroutine(SaveScreenshot());
    }

    private IEnumerator SaveScreenshot() {
        // Reading pixels before rendering ends would capture an unfinished frame.
        yield return new WaitForEndOfFrame();

         
        int width = Screen.width;
        int height = Screen.height;

        
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);

        // Apply uploads the read pixels so the texture can be drawn.
        tex.Apply();
        
        if (OnScreenshotReady != null) {
            OnScreenshotReady(tex);
        }
    }
}
