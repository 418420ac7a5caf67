/*
 * Runs the tutorial as a fixed sequence of prompts, indexed by a counter. ShowTuto shows the
 * prompt for the current step, choosing arrow rotation and text by the step's direcctionForTuto
 * value, then advances the counter. ClearTextAndImage hides the prompt, marks the step done, and
 * calls ShowTuto again after one second. Step 8 ends the tutorial by saving tutoComplete as "true"
 * and handing off to EnemyManager. Awake and Start register this object with LevelsManager and
 * GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    public direcctionForTuto _direction;
    /// <summary>
    /// Next step index, from 0 to 8. It is compared against direcctionForTuto int values, so that
    /// enum's order sets the prompt order.
    /// </summary>
    int number;
    public Image _arrow;
    public Image _textBoard;
    public string[] texts;
    public Text textTuto;
    public GameObject perfectBoard;
    /// <summary>
    /// Static flag: false while a prompt is showing, true once ClearTextAndImage has run.
    /// </summary>
    public static bool tutoDone;
    private void Awake()
    {
        FindObjectOfType<LevelsManager>().tutoreialObj = gameObject;
    }
    private void OnEnable()
    {
        // A finished tutorial disables this object as soon as it is enabled.
        if(PlayerPrefs.GetString(playerprefsStrings.tutoComplete.ToString())=="true")
        {
            gameObject.SetActive(false);
        }
    }
    private void Start()
    {
        GameManager._instance._tutoManager = this;
        // GetInt returns 0 for a missing key, so the first prompt starts after 2 seconds unless
        // Unlimit has been saved as 1 or more.
        if (PlayerPrefs.GetInt("Unlimit") < 1)
        { Invoke("ShowTuto", 2f); }
        // When the tutorial is not yet shown and the direction is none, this clears the prompt,
        // and clearing schedules ShowTuto.
        if (StaticVariables.tutoShown=="false") { if (GameManager._instance._tutoManager._direction == direcctionForTuto.none) { GameManager._instance._tutoManager.ClearTextAndImage(); } else{ return; } }
    }
    /// <summary>
    /// Hides the board, yields at least one frame, then calls EnemyManager.SetNext.
    /// </summary>
    IEnumerator After()
    {
        _textBoard.enabled = false;
        yield return new WaitForSeconds(0.001f);
        EnemyManager._instance.SetNext();
    }
    public void ShowTuto()
    {
        if (PlayerPrefs.GetString(playerprefsStrings.tutoComplete.ToString())=="true")
        {
            gameObject.SetActive(false);
        }
        Debug.Log (number);
        // Step 8 saves the flag in both StaticVariables and PlayerPrefs. number is not advanced
        // here, so later calls take this branch again.
        if(number==8)
        {
            StaticVariables.tutoShown = "true";
            PlayerPrefs.SetString(playerprefsStrings.tutoComplete.ToString(), "true");
            StartCoroutine(After());
            _arrow.enabled = false;
        }
        else
        { switch (number)
            {
                case (int)direcctionForTuto.none:
                    _direction = direcctionForTuto.none;
                    _arrow.enabled = false;
                    tutoDone = false;
                    _textBoard.enabled = false;
                    EnemyManager._instance.SetNextTuto();
                    break;
                case (int)direcctionForTuto.tap:
                    _direction = direcctionForTuto.tap;
                    _arrow.enabled = false;
                    tutoDone = false;
                    textTuto.text = "Tap On Screen Right To Hit";
                    _textBoard.enabled = true;
                    break;
                case (int)direcctionForTuto.left:
                    _direction = direcctionForTuto.left;
                    _arrow.enabled = true;
                    // Arrow rotations by direction: left 0, leftUp -45 on z, right flipped 180 on
                    // y, rightUp -125 on z, up -90 on z, down 90 on z.
                    _arrow.transform.rotation =Quaternion.Euler(new Vector3(0,0, 0));
                    textTuto.text = "Swipe Left For Low Kick";
                    tutoDone = false;
                    _textBoard.enabled = true;
                    break;
                case (int)direcctionForTuto.leftUp:
                    _direction = direcctionForTuto.leftUp;
                    _arrow.enabled = true;
                    _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0,-45));
                    textTuto.text = "Swipe LeftUp for high Kick";
                    tutoDone = false;
                    _textBoard.enabled = true;
                    break;
                case (int)direcctionForTuto.right:
                    _direction = direcctionForTuto.right;
                    _arrow.enabled = true;
                    _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                    textTuto.text = "Swipe Right For Low Kick";
                    tutoDone = false;
                    _textBoard.enabled = true;
                    break;
                case (int)direcctionForTuto.rightUp:
                    _direction = direcctionForTuto.rightUp;
                    _arrow.enabled = true;
                    _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -125));
                    textTuto.text = "Swipe RightUp for high Kick";
                    tutoDone = false;
                    _textBoard.enabled = true;
                    break;
                case (int)direcctionForTuto.up:
                    _direction = direcctionForTuto.up;
                    _arrow.enabled = true;
                    _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
                    textTuto.text = "Swipe Up";
                    tutoDone = false;
                    _textBoard.enabled = true;
                    break;
                case (int)direcctionForTuto.down:
                    _direction = direcctionForTuto.down;
                    _arrow.enabled = true;
                    _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
                    textTuto.text = "Swipe Down to block";
                    tutoDone = false;
                    _textBoard.enabled = true;
                        // The down and tapLeft steps call SetNextTuto immediately as well as
                        // showing a prompt; the none step calls it without a prompt.
                        EnemyManager._instance.SetNextTuto();
                    break;
                case (int)direcctionForTuto.tapLeft:
                    _direction = direcctionForTuto.tapLeft;
                    _arrow.enabled = false;
                    tutoDone = false;
                    textTuto.text = "Tap On Screen Left To Hit";
                    _textBoard.enabled = true;
                        EnemyManager._instance.SetNextTuto();
                    break;
            }
            number++;
            // A tracking event is sent once for each step shown, but not at the end step.
            Kochava.Tracker.SendEvent("Show Tutorial");
        }
    }
    /// <summary>
    /// Marks the current step done, hides the prompt, and queues the next ShowTuto one second
    /// later.
    /// </summary>
    public void ClearTextAndImage()
    {
        tutoDone = true;
        _arrow.enabled = false;
        textTuto.text = string.Empty;
        _textBoard.enabled = false;
        Invoke("ShowTuto", 1f);
    }
}
