/*
 * Tutorial step order; TutorialManager matches its step counter against these int values.
 */
using UnityEngine;

public enum direcctionForTuto
{
    tap,
    right,
    rightUp,
    tapLeft,
    left,
    leftUp,
    up,
    down,
    none
}
