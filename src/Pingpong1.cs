/*
 * Keeps the object's scale pulsing: Start scales it to 1.2 and fades alpha to 1, then youBlink1
 * and youBlink2 call each other through Invoke, one second apart.
 */
using UnityEngine;

public class Pingpong1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x",1.2, "y",1.2, "time", 0.5, "delay", 0, "easetype", "linear"));
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", "linear"));
        Invoke("youBlink1", 1);
    }

   void OnComplete()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.8, "delay", 1, "easetype", "easeOutElasticNarsing"));
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha",1, "time", 0.2, "delay", 1, "easetype", "easeincubic"));
    }

    void OnComplete1()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.8, "delay", 1, "easetype", "easeOutElasticNarsing"));
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha",1, "time", 0.2, "delay", 1, "easetype", "easeincubic"));
    }

    void youBlink1()
    {
        // Returns x, y and z to 1 over 2 seconds, though youBlink2 starts its next tween one
        // second later.
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 2, "delay", 0, "easetype", "easeOutElasticNarsing"));

        // The method is named by string, so renaming youBlink2 breaks the loop.
        Invoke("youBlink2", 1f);

      
    }
    void youBlink2()
    {
        // Sets z to 0 while youBlink1 sets it to 1, so z swings between 0 and 1 along with x and
        // y.
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1.2, "y", 1.2, "z", 0, "time", 2, "delay", 0, "easetype", "easeOutElasticNarsing"));
        
        Invoke("youBlink1", 1f);

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
