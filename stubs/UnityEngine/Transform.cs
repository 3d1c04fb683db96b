// Stand-in of Unity's engine: the Transform hierarchy (see shared/standin.md).
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale,localScale); }
		}
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Setting it keeps the world position, rotation and scale.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				SetParentRaw(value);
				position = p;
				rotation = r;
				localScale = value == null ? s : Divide(s,value.lossyScale);
				gameObject.Refresh();
			}
		}
		internal void SetParentRaw(Transform value) {
			if(parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if(value != null) value.children.Add(this);
		}

		/// <summary>
		/// In Unity, Find also accepts a slash-separated path to a deeper descendant. This stub
		/// only matches the exact name of a direct child.
		/// </summary>
		public Transform Find(string name) {
			foreach(Transform child in children) {
				if(child.name == name) return child;
			}
			return null;
		}
		public Transform FindChild(string name) { return Find(name); }

		internal Vector3 TransformPoint(Vector3 point) {
			return position + rotation * Vector3.Scale(lossyScale,point);
		}
		public Vector3 InverseTransformPoint(Vector3 point) {
			return Divide(Quaternion.Inverse(rotation) * (point - position),lossyScale);
		}
		static Vector3 Divide(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? 0 : a.x / b.x,b.y == 0 ? 0 : a.y / b.y,b.z == 0 ? 0 : a.z / b.z);
		}
	}
}
