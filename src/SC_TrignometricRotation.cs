/*
 * Sways the object's local rotation around its starting angles on each axis with a sine wave.
 */
using UnityEngine;

public class SC_TrignometricRotation : MonoBehaviour
{
   
    public Vector3 AngleLimit;
    public Vector3 RotationFrequency;

    private Vector3 FinalRotation, StartRotation;

    void Start()
    {
        StartRotation = transform.localEulerAngles;

    }

  

     void Update()
    {
        // Sin takes radians: with frequency 2 and limit 10, at t ≈ 0.785 s the offset is sin(1.57)
        // × 10 ≈ +10 degrees, and the period is 2π/2 ≈ 3.14 s.
        FinalRotation.x = StartRotation.x + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.x) * AngleLimit.x ;
        FinalRotation.y = StartRotation.y + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.y) * AngleLimit.y ;
        FinalRotation.z = StartRotation.z + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.z) * AngleLimit.z ;

        transform.localEulerAngles = new Vector3 (FinalRotation.x, FinalRotation.y, FinalRotation.z );
    }
}
