/*
 * Pulses the object's size: each frame, its local scale is the scale it had at Start plus a sine
 * of the time since the level loaded.
 */
using UnityEngine;

public class SC_TrignometricScale : MonoBehaviour
{
   
    public Vector3 ScaleLimit;
    /// <summary>
    /// Radians per second, as it multiplies seconds inside Mathf.Sin: 6.28 makes about one swing a
    /// second.
    /// </summary>
    public Vector3 ScaleFrequency;

    private Vector3 FinalScale, StartScale;

    void Start()
    {
        StartScale = transform.localScale;

    }

     void Update()
    {
        // Each axis swings by plus or minus ScaleLimit around its starting scale.
        FinalScale.x = StartScale.x + Mathf.Sin(Time.timeSinceLevelLoad * ScaleFrequency.x) * ScaleLimit.x ;
        FinalScale.y = StartScale.y + Mathf.Sin(Time.timeSinceLevelLoad * ScaleFrequency.y) * ScaleLimit.y ;
        FinalScale.z = StartScale.z + Mathf.Sin(Time.timeSinceLevelLoad * ScaleFrequency.z) * ScaleLimit.z ;

        transform.localScale = new Vector3 (FinalScale.x, FinalScale.y, FinalScale.z );
    }
}
