/*
 * Forwards calls to the player's CharacterControl singleton: switching its tag between "Block" and
 * "Player", re-enabling its collider, and triggering its punch.
 */
using UnityEngine;

public class ForAnimationEvent : MonoBehaviour {

    
    void Start () {
		
	}

    void Update()
    {

    }

    public void OnColliderOff()
    {
        CharacterControl._instance.tag = "Block";
    }

    public void OnColliderOn()
    {
        CharacterControl._instance.tag="Player";
        CharacterControl._instance.GetComponent<Collider>().enabled = true;
    }

    public void OnPunch()
    {
        CharacterControl._instance.OnPunch();
    }

    public void SwipeFalse()
    {
    }

}
