// Stand-in for UnityEngine.GameObject (Unity is not available here): name, tag, layer, active state,
// components added by type and found by type, and Find by name, path or tag among the scene's active objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keptOnLoad;
        internal readonly bool isTemplate;
        readonly Transform transformValue;

        /// <summary>
        /// Any string can be stored here, and CompareTag and the Find methods match it by plain
        /// string equality. In Unity, setting a tag that is not defined in the project throws.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is accepted here. Unity takes only layers 0 to 31 and logs an error for other
        /// values.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, (Transform)null) { }

        public GameObject(string name, params Type[] components) : this(name, (Transform)null)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, Transform parent)
        {
            this.name = name;
            isTemplate = parent != null ? parent.gameObject.isTemplate : Engine.buildingTemplate > 0;
            transformValue = new Transform();
            transformValue.gameObjectValue = this;
            components.Add(transformValue);
            if (parent != null) transformValue.AttachTo(parent);
            else if (!isTemplate) Engine.roots.Add(this);
            Engine.Changed();
        }

        public Transform transform { get { return transformValue; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transformValue; t != null; t = t.parentValue)
                    if (!t.gameObject.activeSelfValue) return false;
                return !destroyed;
            }
        }

        internal bool InScene { get { return !isTemplate && !destroyed; } }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            if (isTemplate || wasActive == activeInHierarchy) return;
            if (value) Engine.Activate(this);
            else Engine.Deactivate(this);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>Calls the method of that name on every script of the object, as an animation event does.</summary>
        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>
        /// A method name that no script defines is skipped silently here. Unity's default
        /// SendMessage logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Engine.Send(c, methodName, value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            return AddComponentInstance((Component)Activator.CreateInstance(type, true));
        }

        internal Component AddComponentInstance(Component c)
        {
            c.gameObjectValue = this;
            components.Add(c);
            if (!isTemplate) Engine.Register(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return transformValue.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return transformValue.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return transformValue.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return transformValue.GetComponentInParent<T>(); }

        /// <summary>An active object of the scene by name, or by a path such as "a/b/c" (a leading '/' asks for a root).</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transformValue;
                int i = parts.Length - 2;
                for (; i >= 0; i--)
                {
                    t = t.parentValue;
                    if (t == null || t.gameObject.name != parts[i]) break;
                }
                if (i < 0 && (!name.StartsWith("/") || t.parentValue == null)) return go;
            }
            return null;
        }

        /// <summary>
        /// A tag that no active object carries gives null here. Unity throws instead when the tag
        /// is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.SceneObjects())
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in Engine.SceneObjects())
                if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
    }
}
