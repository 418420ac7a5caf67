// Stand-in for the Unity engine's Animator: it keeps its parameters and plays nothing, but a
// trigger swings the trigger colliders under it, as a clip moves its limbs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetTrigger(string name)
        {
            parameters[name] = true;
            Physics.Swing(gameObject);
        }

        public void SetInteger(string name, int value) { parameters[name] = value; }

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
    }
}
