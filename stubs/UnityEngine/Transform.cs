// Stand-in for UnityEngine.Transform: the hierarchy (parent, children, Find by path) and the local and world
// position, rotation and scale with the real maths. Re-parenting keeps the world values, as Unity's parent
// setter does, and runs the life cycle of objects whose active state changes by it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds the parent and child links and the local position, rotation and scale, and derives
    /// world values by walking up the parent chain. Re-parenting unlinks the object from its old
    /// parent or from the scene roots, restores the world values, and activates or deactivates the
    /// object when its active state changes.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        private Vector3 m_localPosition = Vector3.zero;
        private Quaternion m_localRotation = Quaternion.identity;
        private Vector3 m_localScale = Vector3.one;

        public Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_localRotation; }
            set { m_localRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_localRotation.eulerAngles; }
            set { m_localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        /// <summary>
        /// Multiplies the scales axis by axis and ignores rotation. Under a rotated parent with
        /// non-uniform scale it can therefore differ from Unity's lossyScale, which takes that
        /// rotation into account. Unity also makes lossyScale public.
        /// </summary>
        internal Vector3 lossyScale
        {
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, position);
            return m_parent == null ? p : m_parent.TransformPoint(p);
        }

        internal Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = m_parent == null ? position : m_parent.InverseTransformPoint(position);
            p = Quaternion.Inverse(m_localRotation) * (p - m_localPosition);
            return new Vector3(Divide(p.x, m_localScale.x), Divide(p.y, m_localScale.y), Divide(p.z, m_localScale.z));
        }

        private static float Divide(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 0f)
            {
                rotation = Quaternion.LookRotation(dir, Vector3.up);
            }
        }

        public void Rotate(Vector3 eulerAngles)
        {
            m_localRotation = m_localRotation * Quaternion.Euler(eulerAngles);
        }

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        internal void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == m_parent)
            {
                return;
            }
            for (Transform t = newParent; t != null; t = t.m_parent)
            {
                if (t == this)
                {
                    Debug.LogError("Cannot make " + name + " a child of itself or of its own child.");
                    return;
                }
            }
            GameObject go = m_gameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }
            else
            {
                Runtime.s_roots.Remove(go);
            }
            m_parent = newParent;
            if (newParent != null)
            {
                newParent.m_children.Add(this);
            }
            else if (go.m_inScene)
            {
                Runtime.s_roots.Add(go);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                m_localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
            }
            bool nowActive = go.activeInHierarchy;
            if (!wasActive && nowActive)
            {
                Runtime.Activate(go);
            }
            else if (wasActive && !nowActive)
            {
                Runtime.Deactivate(go);
            }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        public Transform GetChild(int index)
        {
            // An out-of-range index throws the List's ArgumentOutOfRangeException here, whereas
            // Unity throws a UnityException.
            return m_children[index];
        }

        // A child by name or by path "A/B/C"; inactive children included.
        public Transform Find(string name)
        {
            return FindPath(name.Split('/'), 0, true);
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        internal Transform FindPath(string[] parts, int index, bool includeInactive)
        {
            if (index >= parts.Length)
            {
                return this;
            }
            foreach (Transform child in m_children)
            {
                if (child.name != parts[index] || (!includeInactive && !child.m_gameObject.m_activeSelf))
                {
                    continue;
                }
                Transform found = child.FindPath(parts, index + 1, includeInactive);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        // This transform and those below it, depth first; without includeInactive the subtrees of
        // inactive children are left out.
        internal void CollectSubtree(List<Transform> list, bool includeInactive)
        {
            list.Add(this);
            foreach (Transform child in m_children.ToArray())
            {
                if (includeInactive || child.m_gameObject.m_activeSelf)
                {
                    child.CollectSubtree(list, includeInactive);
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_children.ToArray().GetEnumerator();
        }
    }
}
