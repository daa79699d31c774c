// Stand-in for the Unity engine: a transform with a local position, rotation and scale under its
// parent, in the engine's conventions (left-handed, y up, z forward).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				// Only world position and rotation are restored, and localScale stays as it was;
				// Unity also adjusts the local scale to keep the world scale.
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		Vector3 TransformPoint(Vector3 p)
		{
			Vector3 w = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform == null ? w : parentTransform.TransformPoint(w);
		}

		Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 p = Quaternion.Inverse(localRotation) * ((parentTransform == null ? w : parentTransform.InverseTransformPoint(w)) - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Among the direct children, inactive ones too.</summary>
		public Transform FindChild(string childName)
		{
			// A name holding a slash is compared whole with each direct child's name; Unity reads
			// it as a path down the hierarchy.
			foreach (Transform child in children)
				if (child.name == childName) return child;
			return null;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Translate(Vector3 v) { position += rotation * v; }
		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler.x, euler.y, euler.z); }
		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
		public void LookAt(Transform target) { LookAt(target.position); }
	}
}
