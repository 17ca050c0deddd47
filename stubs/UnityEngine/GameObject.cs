// Stand-in for the Unity engine: a GameObject with its components, active state and Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool isAsset;
        internal bool building;
        bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any string is taken as a tag here, with no check that the tag is defined; Unity rejects
        /// a tag that is missing from its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || building || isAsset || destroyed)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (value == active)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                Engine.ChangeActive(this, !was);
            }
        }

        internal void SetActiveQuietly(bool value)
        {
            active = value;
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            Engine.Attach(this, component);
            Engine.SerializedDefaults(component);
            Engine.Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        /// <summary>
        /// A path of names from a root, a leading '/' allowed; only active objects are found.
        /// </summary>
        public static GameObject Find(string path)
        {
            // The first name is matched against root objects only, so a bare name never finds a
            // child here, while Unity's GameObject.Find without a leading '/' searches the whole
            // hierarchy for it.
            string[] names = path.TrimStart('/').Split('/');
            foreach (GameObject root in Engine.roots.ToList())
            {
                if (root.name != names[0] || !root.activeInHierarchy)
                {
                    continue;
                }
                Transform t = root.transform;
                for (int i = 1; i < names.Length && t != null; i++)
                {
                    t = t.children.FirstOrDefault(c => c.name == names[i] && c.gameObject.activeInHierarchy);
                }
                if (t != null)
                {
                    return t.gameObject;
                }
            }
            return null;
        }
    }
}
