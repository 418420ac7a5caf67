/*
 * Swipe and tap input kinds, with None last at value 8.
 */
using UnityEngine;

public enum swipes
{
    left,
    right,
    up,
    down,
    rightUp,
    leftUp,
    tapLeft,
    tapRight,
    None
}
