/*
 * Hit reactions. TutoEnemyCharacter sends the int value to the animator's SelectedReactNumber, so
 * member order matters.
 */
using UnityEngine;

public enum HitReaction
{
    OnHeadHeavy,
    OnHeadHeavy1,
    empty,
    OnHeadSmall,
    OnHeadHeavy2,
    OnStomockHeavy,
    OnStomockSmall,
    OnHeadHeavy3,
    OnStomockSmall1,
    OnStomockHeavy1,
    OncenterPoint,
    OnHeadHeavy4
};
