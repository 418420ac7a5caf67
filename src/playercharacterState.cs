/*
 * Player states playing, dead and waiting, numbered 0 to 2.
 */
using UnityEngine;

public enum playercharacterState
{
    playing,
    dead,
    waiting
}
