// Stands in for the Unity engine: Transform (world values composed from the parent's position, rotation and scale)
// and RectTransform, which every transform is.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Quaternion localRotation = Quaternion.identity;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : Quaternion.Multiply(parentTransform.rotation, localRotation); }
            set
            {
                Quaternion world = value.Normalized();
                localRotation = parentTransform == null ? world : Quaternion.Multiply(parentTransform.rotation.Inverse(), world);
            }
        }

        /// <summary>
        /// In this stub eulerAngles can only be set, and the angles pass through Quaternion.Euler
        /// into rotation, whereas Unity's eulerAngles can also be read.
        /// </summary>
        public Vector3 eulerAngles
        {
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            if (p != null)
            {
                p.children.Add(this);
                if (p.gameObject.asset && !gameObject.asset)
                {
                    Engine.Prefab(gameObject);
                }
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                localScale = p == null ? worldScale : Vector3.Divide(worldScale, p.lossyScale);
            }
        }

        // a direct child by name, active or not
        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);

        public Vector3 TransformDirection(Vector3 direction) => rotation.Rotate(direction);

        internal Vector3 TransformPoint(Vector3 point) => position + rotation.Rotate(Vector3.Scale(lossyScale, point));

        internal Vector3 InverseTransformPoint(Vector3 point) => Vector3.Divide(rotation.Inverse().Rotate(point - position), lossyScale);

        internal override void Cloned() => children = new List<Transform>();
    }

    /// <summary>
    /// In this stub the class is empty: none of Unity's RectTransform members, such as
    /// anchoredPosition, sizeDelta or the anchors, exist here.
    /// </summary>
    public sealed class RectTransform : Transform
    {
    }
}
