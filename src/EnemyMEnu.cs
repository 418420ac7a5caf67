/*
 * Plays a timed menu scene. Start moves the Bike for two seconds, then Kicks moves the Enemy and
 * sets this object's kick trigger, and two seconds later Stopplayer stops the Enemy. The two
 * public effect methods each spawn Puncheff at one of the instantiatepos points and play a sound.
 */
using UnityEngine;

public class EnemyMEnu : MonoBehaviour {

public GameObject Enemy;
    public AudioSource Kicksound;
    public AudioSource punchsound;
    public GameObject Bike;
    public GameObject Puncheff;
    public Transform[] instantiatepos;
	// Use this for initialization
	void Start () {
        iTween.MoveTo(Bike, iTween.Hash("x", -6.19f, "y", -2.2609f, "z", -7.409, "easetype", "linear","Time",2));
        Invoke("Kicks",2);

	}

	void Kicks()
	{

        iTween.MoveTo(Enemy, iTween.Hash("x", -4f, "y", -2.723f, "z", -7.2f, "easetype", "linear","Time",2));
        Invoke("Stopplayer", 2f);
        GetComponent<Animator>().SetTrigger("kick");
	}
	void Stopplayer()
{
    Enemy.GetComponent<Animator>().SetTrigger("stop");

}
    public void puncheffect()
    {
        Enemy.GetComponent<Animator>().SetTrigger("Rec");
        Instantiate(Puncheff, instantiatepos[0].position, Quaternion.identity);
        punchsound.Play();
    }
    public void puncheffect1()
    {
        Instantiate(Puncheff, instantiatepos[1].position, Quaternion.identity);
        Kicksound.Play();
    }
}
