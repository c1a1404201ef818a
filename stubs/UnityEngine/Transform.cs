// Stand-in for UnityEngine.Transform (Unity is not available here): the hierarchy, local and world
// position, rotation and scale, Find by path, and the moves the scripts use.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue = Vector3.zero;
        internal Quaternion localRotationValue = Quaternion.identity;
        internal Vector3 localScaleValue = Vector3.one;

        /// <summary>Counts the moves of every transform, so that what depends on where things are can be kept until the next move.</summary>
        internal static int version;

        internal void AttachTo(Transform parent)
        {
            version++;
            parentValue = parent;
            parent.children.Add(this);
        }

        public Vector3 localPosition { get { return localPositionValue; } set { version++; localPositionValue = value; } }
        public Quaternion localRotation { get { return localRotationValue; } set { version++; localRotationValue = value; } }
        public Vector3 localScale { get { return localScaleValue; } set { version++; localScaleValue = value; } }

        public Vector3 position
        {
            get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
            set { version++; localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
            set { version++; localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            // Multiplies the scales axis by axis and ignores every rotation; Unity derives lossy
            // scale from the world matrix, so a rotated child under a non-uniformly scaled parent
            // can get different values from the two.
            get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localRotationValue * Vector3.Scale(localScaleValue, p) + localPositionValue;
            return parentValue == null ? v : parentValue.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentValue != null) p = parentValue.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotationValue) * (p - localPositionValue);
            return new Vector3(Divide(v.x, localScaleValue.x), Divide(v.y, localScaleValue.y), Divide(v.z, localScaleValue.z));
        }

        static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public Transform parent
        {
            get { return parentValue; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentValue != null) t = t.parentValue;
                return t;
            }
        }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == parentValue) return;
            version++;
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            if (parentValue != null) parentValue.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentValue = null;
            if (parent != null) AttachTo(parent);
            else if (!gameObject.isTemplate && !destroyed) Engine.roots.Add(gameObject);
            Engine.Changed();
            if (!worldPositionStays) return;
            position = p;
            rotation = r;
            Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
            localScaleValue = new Vector3(Divide(s.x, ps.x), Divide(s.y, ps.y), Divide(s.z, ps.z));
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray()) child.SetParent(null, true);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>A descendant by name or by a relative path "a/b", inactive ones included.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform found = null;
                foreach (Transform child in t.children)
                    if (child.gameObject.name == part) { found = child; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
        }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

        public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRotationValue * q;
            else rotation = q * rotation;
        }

        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public new T GetComponentInChildren<T>()
        {
            foreach (Transform t in Walk(this, false))
                foreach (Component c in t.gameObject.components)
                    if (!c.destroyed && c is T found) return found;
            return default(T);
        }

        public new T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public new T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (Transform t in Walk(this, includeInactive))
                foreach (Component c in t.gameObject.components)
                    if (!c.destroyed && c is T found) list.Add(found);
            return list.ToArray();
        }

        public new T GetComponentInParent<T>()
        {
            for (Transform t = this; t != null; t = t.parentValue)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components)
                    if (!c.destroyed && c is T found) return found;
            }
            return default(T);
        }

        // Depth first, this one first; inactive branches are skipped unless asked for.
        internal static IEnumerable<Transform> Walk(Transform t, bool includeInactive)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) yield break;
            yield return t;
            foreach (Transform child in t.children.ToArray())
                foreach (Transform d in Walk(child, includeInactive))
                    yield return d;
        }
    }
}
