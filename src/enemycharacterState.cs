/*
 * Enemy behavior states; TutoEnemyCharacter sets only idle and run.
 */
using UnityEngine;

public enum enemycharacterState
{
    idle,
    run,
    hitting,
    readytoHitPlayer,
    movingBack
}
