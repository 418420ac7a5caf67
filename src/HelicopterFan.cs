using UnityEngine;

/// <summary>
/// The x, y and z flags are unused. The object always spins about its own up axis.
/// </summary>
public class HelicopterFan : MonoBehaviour {

	public bool x;
	public bool y;
	public bool z;
	public float speed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// speed is in degrees per second and is frame-rate independent.
		transform.RotateAround(transform.position, transform.up, Time.deltaTime * speed);

}
}
