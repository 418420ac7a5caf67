/*
 * Holds a quality slider reference and an integer qualityLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualityManager : MonoBehaviour
{
    [SerializeField]
    private Slider qualitySlider;

    void Awake()
    {
    }

    public int qualityLevel = 0;
}
