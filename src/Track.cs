using UnityEngine;

/// <summary>
/// Remembers across scene loads that "next" was pressed on the level-complete page, so the menu
/// opens straight on the way into the next level.
/// </summary>
public class Track : MonoBehaviour
{
    public bool nextClicked;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
