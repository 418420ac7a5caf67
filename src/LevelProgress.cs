/*
 * Loading screen that starts an async load of the scene named in the static loadLevelName,
 * defaulting to "Menu" when it is unset. Each frame it mirrors the load progress into a fill bar
 * and a percentage label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelProgress : MonoBehaviour
{
    public static string loadLevelName;
    public Text loadingText;
    public Image ProgressBar;
    AsyncOperation async;
    void Start()
    {
        Time.timeScale = 1;
        if (loadLevelName == null)
        {
            loadLevelName = "Menu";
        }
        ProgressBar.fillAmount = 0;
        StartCoroutine(LoadLevel(loadLevelName));
    }
    IEnumerator LoadLevel(string Level)
    {
        async = SceneManager.LoadSceneAsync(Level);
        yield return async;
    }
    void Update()
    {
        if (async != null)
        {
            if (async.progress >= 0.8f)
            {
                // Progress of 0.8 or more is multiplied by ten: 0.9 becomes 9, which the fill
                // amount clamps to 1, so the label reads 100%.
                ProgressBar.fillAmount = async.progress * 10f;
            }
            else
            {
                ProgressBar.fillAmount = async.progress;
            }
            loadingText.text = "Loading " + (int)(ProgressBar.fillAmount * 100f) + "%";
            
        }
    }
}
