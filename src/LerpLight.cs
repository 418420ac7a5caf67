/*
 * Toggles the assigned light on and off in a loop, from a coroutine started in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LerpLight : MonoBehaviour {


    public Light DirectionLights;
	// Use this for initialization
	void Start () {
		
        StartCoroutine(Flashing());
    }

    private IEnumerator Flashing()
    {

        while (true)
        {
            // Integer Range excludes 3, so each wait is 0, 1 or 2 seconds.
            yield return new WaitForSeconds(Random.Range(0, 3));
            DirectionLights.enabled = !DirectionLights.enabled;
        }
    }

}
