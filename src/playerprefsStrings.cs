/*
 * PlayerPrefs key names used through ToString(). Renaming a member stops values saved under the
 * old key from being read.
 */
using UnityEngine;

public enum playerprefsStrings
{
    unlockedStars,
    unlockedLevls,
    unlockedStrength,
    unlockedStrengthRit,
    unlockedStrengthZay,
    unlockedStrengthSoh,
    unlockedStrengthRah,
    unlockedStrengthSun,
    totalScore,
    currentSelectedPower,
    tutoComplete,
    normalEnemyDeadCount,
    FatEnemyDeadCount,
    BestScore
}
