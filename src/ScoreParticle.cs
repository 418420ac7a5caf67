using UnityEngine;

/// <summary>
/// The score pop-up: shows the points of the hit that made it.
/// </summary>
public class ScoreParticle : MonoBehaviour
{
    public static int points;

    void Start()
    {
        GetComponent<TextMesh>().text = "+" + points;
    }
}
