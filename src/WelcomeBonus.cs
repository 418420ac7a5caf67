using UnityEngine;

public class WelcomeBonus : MonoBehaviour
{
    public GameObject WelcomeObj;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Adds 500 and saves at once, so the bonus survives a restart. Also sets timeScale back to 1.
    /// </summary>
    public void Claim()
    {
        StaticVariables.totalScore += 500;
        PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
        WelcomeObj.gameObject.SetActive(false);
        Time.timeScale = 1f;
    }
}
