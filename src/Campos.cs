/*
 * Five values, p1 through p5, numbered 0 to 4 by declaration order.
 */
using UnityEngine;

public enum Campos
{
    p1,
    p2,
    p3,
    p4,
    p5
}
