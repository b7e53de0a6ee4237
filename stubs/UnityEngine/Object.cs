// Stand-in for the engine (Unity): the base of every engine object, with Destroy/Instantiate/Find.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
	public class Object
	{
		private static int sNextInstanceId;

		private readonly int mInstanceId = Interlocked.Increment(ref sNextInstanceId);
		private string mName = "";
		internal bool mDestroyed;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		public int GetInstanceID() { return mInstanceId; }

		internal Object shallowCopy() { return (Object)MemberwiseClone(); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}

		public override int GetHashCode() { return mInstanceId; }

		private static bool isNull(Object o) { return (object)o == null || o.mDestroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = isNull(a);
			bool bNull = isNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !isNull(o); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (isNull(obj)) return;
			Engine.scheduleDestroy(obj, t);
		}

		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }

		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

		/// <summary>
		/// allowDestroyingAssets is ignored here, so an asset is destroyed like any other object,
		/// unlike Unity, which refuses to destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (isNull(obj)) return;
			Engine.destroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// For a non-root object this keeps its root here, unlike Unity, which keeps only root
			// objects or components on them and warns otherwise.
			if (go != null) go.transform.root.gameObject.mDontDestroyOnLoad = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.instantiate(original, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Engine.instantiate(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.findObjects(type))
			{
				return o;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object[] FindObjectsOfType(Type type) { return new List<Object>(Engine.findObjects(type)).ToArray(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Object o in Engine.findObjects(typeof(T))) found.Add((T)o);
			return found.ToArray();
		}
	}
}
