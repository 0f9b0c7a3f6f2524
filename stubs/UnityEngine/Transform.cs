// Stand-in for Unity's Transform: a child follows its parent's position, x/y scale and z rotation.
using System.Collections.Generic;

namespace UnityEngine {

    public class Transform : Component {

        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>
        /// Keeps the world position, as Unity does.
        /// </summary>
        public Transform parent {
            get { return parentTransform; }
            // Only the world position is kept across the change; Unity's parent setter also keeps
            // world rotation and scale, which this stub leaves as they were locally.
            set {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position {
            get { return parent == null ? localPosition : parent.ToWorld(localPosition); }
            set { localPosition = parent == null ? value : parent.ToLocal(value); }
        }

        public Quaternion rotation {
            get { return parent == null ? localRotation : Quaternion.Euler(0, 0, parent.rotation.angle + localRotation.angle); }
            set { localRotation = parent == null ? value : Quaternion.Euler(0, 0, value.angle - parent.rotation.angle); }
        }

        public int childCount {
            get { return children.Count; }
        }

        public Transform GetChild(int index) {
            return children[index];
        }

        Vector3 ToWorld(Vector3 point) {
            Vector3 scaled = new Vector3(point.x * localScale.x, point.y * localScale.y, point.z);
            Vector3 inParent = localPosition + localRotation * scaled;
            return parent == null ? inParent : parent.ToWorld(inParent);
        }

        Vector3 ToLocal(Vector3 world) {
            Vector3 inParent = parent == null ? world : parent.ToLocal(world);
            Vector3 turned = Quaternion.Euler(0, 0, -localRotation.angle) * (inParent - localPosition);
            return new Vector3(turned.x / localScale.x, turned.y / localScale.y, turned.z);
        }
    }
}
