using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The online match's health bars: each hit takes a step off the bar of the fighter that was hit.
/// </summary>
public class UIManagerMultiPlayer : MonoBehaviour
{
    public static UIManagerMultiPlayer _instance;
    public bool itisServer;
    public Image serverHealth, clientHealth;
    public float hitStep = 0.05f;

    void Awake()
    {
        _instance = this;
    }

    public void SetHealth(bool fromServer)
    {
        Image bar = fromServer ? serverHealth : clientHealth;
        bar.fillAmount -= hitStep;
    }
}
