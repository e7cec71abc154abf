// Stands in for the Unity engine's Transform: the hierarchy and local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component, IEnumerable
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		// Setting the parent keeps the world pose.
		public Transform parent
		{
			get { return parentField; }
			set
			{
				if (ReferenceEquals(parentField, value)) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				parentField?.children.Remove(this);
				parentField = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				localScale = value is null ? s : Vector3.Divide(s, value.lossyScale);
				Engine.Refresh(gameObject);
			}
		}

		public Transform root { get { return parentField is null ? this : parentField.root; } }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list. Unity throws a
		/// UnityException saying the child is out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// A '/' separated path below this transform; inactive children count too.
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.objName == part);
				if (t is null) return null;
			}
			return t;
		}

		public Vector3 position
		{
			get { return parentField is null ? localPosition : parentField.TransformPoint(localPosition); }
			set { localPosition = parentField is null ? value : parentField.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentField is null ? localRotation : parentField.rotation * localRotation; }
			set { localRotation = parentField is null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}

		public Vector3 lossyScale { get { return parentField is null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentField is null ? v : parentField.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (!(parentField is null)) p = parentField.InverseTransformPoint(p);
			return Vector3.Divide(Quaternion.Inverse(localRotation) * (p - localPosition), localScale);
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }
	}
}
