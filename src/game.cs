/*
 * Keeps this component's GameObject alive across scene loads. Its OnGUI does nothing.
 */
using UnityEngine;

public class game : MonoBehaviour {

	void Start () {

		DontDestroyOnLoad (this);
	
	}
	
	void OnGUI () {
		
	}
}
