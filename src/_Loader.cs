/*
 * Component with an empty Start and no other behaviour.
 */
using UnityEngine;

public class _Loader : MonoBehaviour {


	void Start () {
	
	}
	
}
