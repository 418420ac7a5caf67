/*
 * Enemy kinds; TutoEnemyCharacter branches on the first five to hide an extra mesh.
 */
using UnityEngine;

public enum enemyType
{
    _enemy1,
    _enemy2,
    _enemy3,
    _enemy4,
    _enemy5,
    _enemy6,
    _enemy7,
    _enemy8,
    _enemy9,
    _enemy10,
    _enemy11,
    _enemy12,
    _enemy13,
    _enemy14,
    _enemy15,
    _enemy16
}
