// Stands in for Unity's Transform and RectTransform: a hierarchy of positions and rotations (scale is the size).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            // The world position ignores the parents' scale here, unlike Unity, where a parent's
            // scale stretches its children's local offsets.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        // Keeps the world position and rotation, as Unity's SetParent does by default.
        public void SetParent(Transform newParent)
        {
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            SetPositionAndRotation(p, r);
            if (gameObject.loaded && wasActive != gameObject.activeInHierarchy)
            {
                if (wasActive)
                {
                    Engine.Deactivate(gameObject);
                }
                else
                {
                    Engine.Activate(gameObject);
                }
            }
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public void SetAsLastSibling()
        {
            // A root transform is left as it is here; Unity would move it to the end of the
            // scene's root objects.
            if (parent != null)
            {
                parent.children.Remove(this);
                parent.children.Add(this);
            }
        }

        // Turns the forward axis toward the point, keeping the up axis upright.
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            double yaw = System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI;
            double pitch = -System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / System.Math.PI;
            rotation = Quaternion.Euler((float)pitch, (float)yaw, 0);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = (localRotation * Quaternion.Euler(xAngle, yAngle, zAngle)).normalized;
        }
    }

    // The anchored position is the local position in the parent's plane.
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
