using System;
using UnityEngine;

/// <summary>
/// Reads the touch screen (a press and release of mouse button 0) for a fighter and passes it to
/// CharacterControl.TakeInputSwipe: a short move is a tap on the left or right half of the
/// screen, a longer one a swipe along its longer axis. An up-left or up-right swipe sets upAlso
/// first, as the E and R keys do.
/// </summary>
public class SwipeInput : MonoBehaviour
{
    public float tapDistance = 40f;
    Vector3 pressedAt;
    CharacterControl fighter;

    void Start()
    {
        fighter = GetComponent<CharacterControl>();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
            pressedAt = Input.mousePosition;
        if (!Input.GetMouseButtonUp(0) || !fighter.isMineControl || !GameManager.usecontrol)
            return;
        Vector3 move = Input.mousePosition - pressedAt;
        if (move.magnitude < tapDistance)
        {
            fighter.TakeInputSwipe(Input.mousePosition.x < Screen.width / 2 ? swipes.tapLeft : swipes.tapRight);
        }
        else if (Math.Abs(move.x) >= Math.Abs(move.y))
        {
            fighter.upAlso = move.y > tapDistance;
            fighter.TakeInputSwipe(move.x < 0 ? swipes.left : swipes.right);
        }
        else
        {
            fighter.TakeInputSwipe(move.y > 0 ? swipes.up : swipes.down);
        }
    }
}
