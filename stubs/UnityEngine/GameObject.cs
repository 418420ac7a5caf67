// Stand-in for the Unity engine's GameObject: components, tags, activation and the Find calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool prefab;
        internal bool keep;

        /// <summary>
        /// Any string is taken here; Unity throws when the tag is set to one not defined in its Tag
        /// Manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public Transform transform { get; private set; }

        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Register(this);
        }

        public bool activeSelf { get { return activeFlag; } }

        public bool activeInHierarchy
        {
            get { return activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool Live { get { return !destroyed && !transform.root.gameObject.prefab; } }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(T) == typeof(RectTransform))
            {
                var rect = new RectTransform();
                rect.TakeOver(transform);
                components[components.IndexOf(transform)] = rect;
                rect.gameObject = this;
                transform = rect;
                return rect as T;
            }
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            if (Live && activeInHierarchy && !Engine.building) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            List<GameObject> before = transform.Subtree().Where(g => g.activeInHierarchy).ToList();
            activeFlag = value;
            if (!Live || Engine.building) return;
            if (value)
            {
                foreach (GameObject g in transform.Subtree())
                    if (g.activeInHierarchy && !before.Contains(g)) g.components.ToList().ForEach(Engine.Wake);
            }
            else
            {
                foreach (GameObject g in before) g.components.ToList().ForEach(Engine.Sleep);
            }
        }

        public static GameObject Find(string name)
        {
            // Compares the whole name only; Unity's Find also reads a name containing slashes as a
            // path through the parents.
            return Engine.LiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never defined just finds nothing here, whereas Unity throws.
            return Engine.LiveObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }
}
