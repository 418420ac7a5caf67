/*
 * Keeps the in-match HUD in sync with GameManager and handles sound and pause. Start hides the
 * result panels, shows the play area, clears the star images and applies the saved sound setting.
 * Every frame, Update copies score, hits and target counts from GameManager. It also turns off
 * player control and every AudioListener while the fail or pause panels are up, and turns them
 * back on otherwise. Escape maps to pause or unpause through Buttons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// In-match HUD. The static `_instance` is assigned only in Start, so it is unset before this object's
/// first frame.
/// </summary>
public class UiManager : MonoBehaviour
{
    public static UiManager _instance;
    public Image playerHealth;
    public Image scoreBarDown;
    public ForMenuAnimations levelComplete;
    public ForMenuAnimations levelFail;
    public ForMenuAnimations levelfailvideo;
    public Text score;
    public Text hits;
    public Text target;
    public Image[] stars;
    public Image[] levelCompleteStars;
    public GameObject playAreaUi;
    public GameObject pauseUi;
    public Text levlCompTarget;
    public Text levlCompTime;
    public Text levelCompHits;
    public Text levelCompreward;
    public GameObject[] levelsStartText;
    public Text targetTextforLevelstart;
    public Text totalScoreVal;
    public Image soundTarget;
    public Sprite soundOff;
    public Sprite soundOn;
    // Start is called before the first frame update
    void Start()
    {
        _instance = this;
        levelComplete.gameObject.SetActive(false);
        levelFail.gameObject.SetActive(false);
        levelfailvideo.gameObject.SetActive(false);
        playAreaUi.gameObject.SetActive(true);
        // Both loops need at least three entries in stars and levelCompleteStars; fewer throws an
        // IndexOutOfRangeException.
        for (int i = 0; i < 3; i++) { stars[i].enabled = false; }
        for (int i = 0; i < 3; i++) { levelCompleteStars[i].enabled = false; }
        // For any level, timeScale ends at 1, so play runs at normal speed even if it was 0 when
        // the scene loaded.
        if(StaticVariables.selectedLevel%10==0) {Time.timeScale = 0f; Time.timeScale = 1f; }
        else { Time.timeScale = 1f; }

        // soundVal true means muted: volume 0 with the soundOn sprite. false means volume 1 with
        // the soundOff sprite.
        if (!StaticVariables.soundVal)
        { AudioListener.volume = 1; soundTarget.sprite = soundOff; }
        else
        {
            AudioListener.volume = 0; soundTarget.sprite = soundOn;
        }
    }

    public void OnSoundClick()
    {
        // The toggle reads the current volume, not soundVal. Any non-zero volume counts as on and
        // gets muted.
        if (AudioListener.volume==0)
        { AudioListener.volume = 1; soundTarget.sprite = soundOff; StaticVariables.soundVal = false; }
        else
        { AudioListener.volume = 0; soundTarget.sprite = soundOn; StaticVariables.soundVal = true; }
    }
    // Update is called once per frame
    void Update()
    {
        score.text = GameManager._instance.currentScore.ToString();
        hits.text = GameManager._instance.currentHits.ToString();
        target.text = GameManager._instance.currentTargetCount.ToString();
        // levelComplete is not part of this check, so control and audio stay on while the complete
        // panel shows.
        if (levelfailvideo.gameObject.activeSelf || levelFail.gameObject.activeSelf || pauseUi.gameObject.activeSelf)
        {
            GameManager.usecontrol = false;
            AudioListener[] listeners = FindObjectsOfType<AudioListener>();
            foreach (AudioListener listener in listeners)
            {
                listener.enabled = false;
            }
            FindObjectOfType<AudioListener>().enabled = false;
        }
        else
        { GameManager.usecontrol = true;
            AudioListener[] listeners = FindObjectsOfType<AudioListener>();
            foreach (AudioListener listener in listeners)
            {
                listener.enabled = true;
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape pauses only from plain play (no result panel, play area shown, pause hidden)
            // and unpauses only from the reverse layout. In every other state it is ignored.
            if (!levelComplete.gameObject.activeSelf && !levelFail.gameObject.activeSelf && !levelfailvideo.gameObject.activeSelf && playAreaUi.activeSelf == true && pauseUi.activeSelf == false)
            { FindObjectOfType<Buttons>().OnPauseClick(); }
            else if (!levelComplete.gameObject.activeSelf && !levelFail.gameObject.activeSelf && !levelfailvideo.gameObject.activeSelf && playAreaUi.activeSelf == false && pauseUi.activeSelf == true)
            { FindObjectOfType<Buttons>().OnUnPause(); }
        }
    }
}
