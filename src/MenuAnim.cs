/*
 * Holds a camera transform, a list of position and rotation pairs, and a Campos value that Update
 * switches on each frame.
 */
using UnityEngine;

public class MenuAnim : MonoBehaviour
{
    /// <summary>
    /// Serializable so the pairs can be edited as an array in the Inspector.
    /// </summary>
    [System.Serializable]
    public struct Rotpos
    {
        public Vector3 pos;
        public Vector3 rot;
    }

    public Transform mainCamera;
    public Rotpos[] rotpos;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    /// <summary>
    /// Read again every frame, so changing it at runtime takes effect on the next Update.
    /// </summary>
    public Campos campos;
    // Update is called once per frame
    void Update()
    {
        switch (campos)
        {
            case Campos.p1:
                {

                    break;
                }
            case Campos.p2:
                {
                    break;
                }
            case Campos.p3:
                {
                    break;
                }
            case Campos.p4:
                {
                    break;
                }
            case Campos.p5:
                {
                    break;
                }
        }
    }
}
