/*
 * Menu screen identifiers, numbered 0 to 9 by declaration order.
 */
using UnityEngine;

public enum Pages
{
    Menu,
    Settings,
    Upgrades,
    ThemeSelection,
    LevlSelection,
    CharacterSelection,
    Store,
    levelComplete,
    levelFail,
    coinStore
}
