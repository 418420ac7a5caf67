/*
 * Downloads an image from a URL on its own GameObject and reports the texture, or null on error,
 * through OnLoad.
 */
using System;
using System.Collections;
using UnityEngine;

public class WWWTextureLoader : MonoBehaviour {

    /// <summary>
    /// The empty default handler lets OnLoad be invoked without a null check.
    /// </summary>
    public event Action<Texture2D> OnLoad = delegate(Texture2D a) { };
 

    private string _url;

    public static WWWTextureLoader Create() {
        return new GameObject("WWWTextureLoader").AddComponent<WWWTextureLoader>();
    }

    public void LoadTexture(string url) {
        _url = url;
        StartCoroutine(LoadCoroutin());
    }

    private IEnumerator LoadCoroutin() {
        WWW www = new WWW(_url);
        // The coroutine resumes once the download finishes.
        yield return www;
        
        if (www.error == null) {
            OnLoad(www.texture);
        } else {
            OnLoad(null);
        }
      
    }

}
