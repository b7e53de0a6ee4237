// Stand-in for the engine (Unity): position, rotation, scale and the parent/child hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		private Vector3 mLocalPosition = Vector3.zero;
		private Quaternion mLocalRotation = Quaternion.identity;
		private Vector3 mLocalScale = Vector3.one;

		public Vector3 localPosition
		{
			get { return mLocalPosition; }
			set { mLocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return mLocalRotation; }
			set { mLocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return mLocalScale; }
			set { mLocalScale = value; }
		}

		/// <summary>
		/// Set-only in this stub; in Unity, localEulerAngles can also be read back.
		/// </summary>
		public Vector3 localEulerAngles
		{
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return (object)mParent == null ? mLocalPosition : mParent.localToWorldMatrix.MultiplyPoint3x4(mLocalPosition); }
			set { localPosition = (object)mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { localRotation = (object)mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		/// <summary>
		/// Private here, while Unity exposes lossyScale as a public property.
		/// </summary>
		private Vector3 lossyScale
		{
			get { return (object)mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
		}

		/// <summary>
		/// Read-only here; in Unity, setting forward also turns the transform to face that
		/// direction.
		/// </summary>
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(mLocalPosition, mLocalRotation, mLocalScale);
				return (object)mParent == null ? local : mParent.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 TransformPoint(Vector3 position) { return localToWorldMatrix.MultiplyPoint3x4(position); }
		public Vector3 InverseTransformPoint(Vector3 position) { return worldToLocalMatrix.MultiplyPoint3x4(position); }

		// A new parent keeps the object where it is in the world. A placeholder's blank object
		// that a field holds gets a blank parent of its own when the code first asks for it.
		public Transform parent
		{
			get
			{
				if (mGameObject.mFieldChild) Placeholder.parent(this);
				return mParent;
			}
			set
			{
				mGameObject.mFieldChild = false;
				if ((object)value == mParent) return;
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				if ((object)mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if ((object)value != null) value.mChildren.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = (object)value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(
					parentScale.x == 0f ? worldScale.x : worldScale.x / parentScale.x,
					parentScale.y == 0f ? worldScale.y : worldScale.y / parentScale.y,
					parentScale.z == 0f ? worldScale.z : worldScale.z / parentScale.z);
				Engine.refreshTree(gameObject);
			}
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.mParent != null) t = t.mParent;
				return t;
			}
		}

		public int childCount { get { return mChildren.Count; } }

		/// <summary>
		/// Past the last child of an ordinary object, this throws the list's
		/// ArgumentOutOfRangeException, where Unity throws a UnityException.
		/// </summary>
		public Transform GetChild(int index)
		{
			// A placeholder has the children the code asks of it.
			while (gameObject.mPlaceholderDepth >= 0 && mChildren.Count <= index) Placeholder.child(gameObject, "child" + mChildren.Count, gameObject.mPlaceholderDepth + 1);
			return mChildren[index];
		}

		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.mChildren)
				{
					if (child.gameObject.name == part) { next = child; break; }
				}
				if ((object)next == null && current.gameObject.mPlaceholderDepth >= 0) next = Placeholder.child(current.gameObject, part, current.gameObject.mPlaceholderDepth + 1);
				if ((object)next == null) return null;
				current = next;
			}
			return current;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }
	}
}
