/*
 * Scales its buttons in one after another, and while a popup is open runs a countdown bar that
 * hides the page when it empties; ShowBar starts the countdown and ShowVideo stops it.
 */
using UnityEngine;
using UnityEngine.UI;

public class watchvideo : MonoBehaviour
{

    public GameObject[] AllButtons;
    public bool watch_video;
    public Image RoundBar;
    public static GameObject Ship;
    public static Vector3 ShipPosi;
    public static Quaternion ShipRot;
    public static watchvideo Instance;
    bool ispopupOpen;
    float fillamount = 1;
    void Awake()
    {
        // The static Instance lets other scripts reach the most recently awakened copy.
        Instance = this;
    }
    void OnEnable()
    {


    }
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < AllButtons.Length; i++)
            iTween.ScaleFrom(AllButtons[i], iTween.Hash("x", 0, "y", 0, "time", 0.3, "delay", 0.2 * i, "easetype", iTween.EaseType.linear));





    }
    public void ShowBar()
    {

        fillamount = 1;
        ispopupOpen = true;
    }

    public void ShowVideo()
    {

        ispopupOpen = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (ispopupOpen)
        {
            // Drops 0.005 per frame, so 200 frames empty it, about 3.3 s at 60 fps.
            fillamount -= .005f;
            if (fillamount > 0)
            {
                RoundBar.fillAmount = fillamount;



            }
            else
            {
                CloseThePage();

            }






        }

    }
    public void CloseThePage()
    {


        gameObject.SetActive(false);

    }
}
