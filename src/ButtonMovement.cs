/*
 * Slides a UI element into place each time it is enabled. It first shifts the RectTransform's
 * anchored position by half the screen width and/or height, then tweens the object back with
 * iTween using the inspector's ease type, delay and duration. The target on each axis is the
 * original position, except that an axis whose pivot is exactly 1 targets half the screen size
 * instead. The target is passed as local coordinates.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMovement : MonoBehaviour
{
    public bool xDir;
    public bool fromLeft;
    public bool yDir;
    public bool fromTop;
    public bool alphaTexture;
    public float delay;
    public float time;
    public iTween.EaseType _easeType;
    float AddVal;

    float xval;
    float yval;
    RectTransform _thisRECT;
    private void OnEnable()
    {
        _thisRECT = transform.GetComponent<RectTransform>();
        Vector2 currentPos = _thisRECT.anchoredPosition;
        Vector2 startPos = currentPos;
        if (xDir)
        {

            if (fromLeft == true)
            {
                // Screen.width / 2 is integer division, so a 1081-pixel-wide screen gives a
                // 540-pixel offset.
                currentPos.x -= Screen.width / 2;
            }
            else
            {
                currentPos.x += Screen.width / 2;
            }
        }
        if (yDir)
        {

            if (fromTop == true)
            {
                currentPos.y -= Screen.height / 2;
            }
            else
            {
                currentPos.y += Screen.height / 2;
            }
        }
        _thisRECT.anchoredPosition = currentPos;
        Vector2 pivot = _thisRECT.pivot;
        // Only a pivot of exactly 1 changes the target; a 0.5 pivot keeps the start position.
        if (pivot.x == 1)
        {
            xval = Screen.width / 2;
        }
        else
        {
            xval = startPos.x;
        }
        if (pivot.y == 1)
        {
            yval = Screen.height / 2;
        }
        else
        {
            yval = startPos.y;
        }
        iTween.MoveTo(gameObject,
            iTween.Hash
            ("x", xval, "y", yval,
            "easetype", _easeType,
            "delay", delay,
            "time", time,
            "islocal",true));
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
