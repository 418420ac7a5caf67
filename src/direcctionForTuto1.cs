/*
 * Same first seven members as direcctionForTuto, without down and none.
 */
using UnityEngine;

public enum direcctionForTuto1
{
    tap,
    right,
    rightUp,
    tapLeft,
    left,
    leftUp,
    up
}
