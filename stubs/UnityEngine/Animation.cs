// Stand-in for the Unity engine's Animator: it keeps its parameters and plays nothing, but a
// strike trigger swings the trigger colliders under it, as its clip moves the limbs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>The triggers whose clips swing the limbs, as the controller asset says; the scenes set them.</summary>
        public string[] swingTriggers = new string[0];

        public void SetTrigger(string name)
        {
            parameters[name] = true;
            if (System.Array.IndexOf(swingTriggers, name) >= 0) Physics.Swing(gameObject);
        }

        public void SetInteger(string name, int value) { parameters[name] = value; }

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
    }
}
