using UnityEngine;

public enum gameState
{
    playing,
    levelCompleted,
    levelFailed
}
