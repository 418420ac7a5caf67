/*
 * Stores a sensitivity value and an invert flag that UI callbacks set, reset or toggle.
 */
using UnityEngine;

public class SettingsManager : MonoBehaviour
{
    public float sensitivity = 0;

    public bool invert = false;

    public void Sensitivity(float sliderSens)
    {
        sensitivity = sliderSens;
    }

    public void ResetSensitivity()
    {
        sensitivity = 1f;
    }

    public void InvertYAxis()
    {
        invert = !invert;
    }
}
