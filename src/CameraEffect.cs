/*
 * Provides a follow camera that eases toward a point offset from the target and then looks just
 * above it. The instance registers itself in _instance while enabled. Its follow speed starts slow
 * and ramps up.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour {
	public static CameraEffect _instance;
	public Transform target;
	public float yOffset;
	public  float distance;
	public  float yVelocity;
	public  float smooth;
	public  float valVelocity;
	public float lookOffset;
	public float valVelocity1;
	public float rotateYVal;
	public float camDistanceVal;
	public float rotZVal;

	float speedOfCamMovement;

	void OnEnable()
	{
		if (_instance == null) {
			_instance = this;
		}
	}
	void OnDisable()
	{
		if(_instance != null)
		{
			_instance = null;
		}
	}
	void Start()
	{
		speedOfCamMovement = 0.1f;
	}
	void Update () 
	{
		rotateYVal = Mathf.PingPong (Time.time, 4);
		camDistanceVal = Mathf.SmoothDamp (camDistanceVal, 0,ref valVelocity, 0.6f);
		if (speedOfCamMovement < 1)
		{
			// Speed grows by 0.5 per second, so it goes from 0.1 to about 1 in roughly 1.8 seconds
			// and then stops growing.
			speedOfCamMovement += Time.deltaTime * 0.5f;
		}
		Vector3 newTargetPos = target.position;
		// Example: with rotZVal 0, yOffset 2 and distance 5, the camera aims for target plus (0,
		// 2, -5).
		newTargetPos += Quaternion.Euler (0, 0,rotZVal) * new Vector3 (0, yOffset, -distance);
		transform.position = Vector3.Lerp(transform.position,newTargetPos,Time.deltaTime*speedOfCamMovement);


        transform.LookAt (target.position+new Vector3(0, 1, 0));
	}
	public void CametaEffectShake()
	{
	}
}
