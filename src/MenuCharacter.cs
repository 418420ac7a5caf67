using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuCharacter : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Detaching first means the parent no longer carries the character once the tween has moved it
    /// to the fixed target.
    /// </summary>
    void Onjump()
    {
        transform.parent = null;
        iTween.MoveTo(gameObject, iTween.Hash(
            "x", -2.29f, "y", 30f, "z", 16.5f,
            "time", 0.5f,
            "easeType", iTween.EaseType.linear   
           ));

    }
    /// <summary>
    /// Hands the hit effect to the menu manager singleton.
    /// </summary>
    void HitParticleOnFlipHit()
    {
        MenuManager._instance.HitParticles();
    }
}
