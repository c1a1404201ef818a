// Stand-in for UnityEngine.Object (Unity is not available here): names, Unity's null for destroyed
// objects, Destroy, DontDestroyOnLoad and Instantiate as a deep copy of a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name
        {
            // A destroyed object still returns its stored name in this stub, where Unity throws a
            // MissingReferenceException.
            get { return objectName; }
            set { objectName = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            // The type appears here without its namespace, as in "Cube (GameObject)", where Unity
            // prints the full name, as in "Cube (UnityEngine.GameObject)".
            return name + " (" + GetType().Name + ")";
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // This stub marks the root of whatever hierarchy the target sits in, while Unity
            // accepts only a root object and logs a warning for a child.
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Copy(original, null, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Copy(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Copy(original, null, null, parent);
        }

        static Object Copy(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object plain = (Object)Activator.CreateInstance(original.GetType(), true);
                // Passing true copies every field of a plain object that is neither readonly nor
                // marked NonSerialized, private ones included, where Unity copies only its
                // serialized fields.
                CopyFields(original, plain, new Dictionary<Object, Object>(), true);
                plain.name = original.name + "(Clone)";
                return plain;
            }
            var map = new Dictionary<Object, Object>();
            Engine.SuspendAwake();
            GameObject copy;
            try
            {
                copy = CloneTree(source, parent, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map)
                    if (pair.Key is Component c && !(c is Transform))
                        CopyFields(c, pair.Value, map, c.GetType().Assembly == typeof(Object).Assembly);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally
            {
                Engine.ResumeAwake();
            }
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, parent);
            go.tag = source.tag;
            go.layer = source.layer;
            go.activeSelfValue = source.activeSelf;
            Transform st = source.transform, t = go.transform;
            t.localPositionValue = st.localPositionValue;
            t.localRotationValue = st.localRotationValue;
            t.localScaleValue = st.localScaleValue;
            map[source] = go;
            map[st] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component nc = go.AddComponentInstance((Component)Activator.CreateInstance(c.GetType(), true));
                if (c is Behaviour b) ((Behaviour)nc).enabledValue = b.enabledValue;
                map[c] = nc;
            }
            foreach (Transform child in st.children.ToArray())
                CloneTree(child.gameObject, t, map);
            return go;
        }

        static readonly Dictionary<Type, List<FieldInfo>> copiedFields = new Dictionary<Type, List<FieldInfo>>();

        // Unity copies the serialized state: public and [SerializeField] fields of the scripts; the
        // stand-in's own components keep all their state.
        static List<FieldInfo> FieldsOf(Type type, bool engineType)
        {
            List<FieldInfo> list;
            if (copiedFields.TryGetValue(type, out list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) list.Add(f);
                }
            }
            copiedFields[type] = list;
            return list;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, bool engineType)
        {
            foreach (FieldInfo f in FieldsOf(from.GetType(), engineType))
                f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Events.UnityEvent e) return e.Copy(v => Remap(v, map));
            if (value is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }
}
