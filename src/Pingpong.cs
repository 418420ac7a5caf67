/*
 * Keeps the object's scale pulsing: Start tweens it in and fades alpha to 1, then after one second
 * youBlink1 and youBlink2 call each other through Invoke, one second apart.
 */
using UnityEngine;

public class Pingpong : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", -0.08, "y", -0.04, "time", 0.5, "delay", 0, "easetype", "linear"));
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", "linear"));
        // Invoke finds the method by its name string, so renaming youBlink1 breaks the loop.
        Invoke("youBlink1", 1);
    }

   void OnComplete()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.8, "delay", 1, "easetype", "easeOutElasticNarsing"));
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha",1, "time", 0.2, "delay", 1, "easetype", "easeincubic"));
    }

    void OnComplete1()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.8, "delay", 1, "easetype", "easeOutElasticNarsing"));
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha",1, "time", 0.2, "delay", 1, "easetype", "easeincubic"));
    }

    void youBlink1()
    {
        // The next tween is started 1 second later, before this 2 second tween has run its full
        // time.
        iTween.ScaleTo(this.gameObject, iTween.Hash("x",0, "y", 0, "z",0, "time", 2, "delay", 0, "easetype", "easeOutElasticNarsing"));

        Invoke("youBlink2", 1f);

      
    }
    void youBlink2()
    {
        // Targets x -0.02, y -0.01, z 0, while youBlink1 targets all zero, so the object swings
        // between these two scales.
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", -0.02, "y", -0.01, "z", 0, "time", 2, "delay", 0, "easetype", "easeOutElasticNarsing"));
        
        Invoke("youBlink1", 1f);

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
