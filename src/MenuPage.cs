/*
 * Each time the object is enabled, every Fortween element grows from zero scale with an
 * overshooting ease.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour
{

    public GameObject[] Fortween;
  void OnEnable()
    {
        for(int i=0;i<Fortween.Length;i++)
        { 
            iTween.ScaleFrom(Fortween[i], iTween.Hash("x", 0, "y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", 0.2f));
        }
    }
}
