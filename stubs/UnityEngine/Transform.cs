// Stand-in for Unity's Transform (UnityEngine): plain, in-process; not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos = new Vector3(0f, 0f, 0f);
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = new Vector3(1f, 1f, 1f);

        internal Transform() { }

        // Hierarchy
        public Transform parent { get { return parentT; } }
        /// <summary>
        /// Only the two-argument form exists here; Unity also has SetParent(Transform) with
        /// worldPositionStays true.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, null) && parentT == null) return;
            for (Transform t = p; !ReferenceEquals(t, null); t = t.parentT)
                if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make a transform its own child."); return; }
            Vector3 pos = position, scl = lossyScale;
            Quaternion rot = rotation;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parentT == null ? new Vector3(1f, 1f, 1f) : parentT.lossyScale;
                localScl = new Vector3(Div(scl.x, ps.x), Div(scl.y, ps.y), Div(scl.z, ps.z));
            }
            if (go != null) Engine.RefreshActive(go);
        }
        // Find a child by name (or a path "a/b") below this transform, inactive ones too.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part && !c.destroyed) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        // Local values
        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        /// <summary>
        /// Read-only here; Unity's localEulerAngles can also be set.
        /// </summary>
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } }

        // World values
        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
            set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get
            {
                if (parentT == null) return localScl;
                Vector3 p = parentT.lossyScale;
                return new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z);
            }
        }
        /// <summary>
        /// Read-only here; Unity's right can also be set to turn the transform.
        /// </summary>
        public Vector3 right { get { return rotation * new Vector3(1f, 0f, 0f); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            return position + rotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Inverse(rotation) * (p - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
    }
}
