// Stand-in for the engine (Unity): the scene object that holds components and a place in the hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal Transform mTransform;
		internal bool mActiveSelf = true;
		internal bool mLoading;
		internal bool mDontDestroyOnLoad;
		// How deep in placeholders this placeholder sits (see Placeholder); -1 for other objects.
		internal int mPlaceholderDepth = -1;
		// A placeholder's blank object that one of its fields holds, whose parent the code has not
		// asked for or set yet (see Placeholder.parent).
		internal bool mFieldChild;

		/// <summary>
		/// Any string is accepted as a tag here, and FindGameObjectWithTag below compares it as is.
		/// Unity throws when a tag is not defined in the project's tag list, both when one is set
		/// and when one is searched for.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			Engine.attach(this, mTransform);
			Engine.register(this);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return mTransform; } }

		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (mDestroyed || !mActiveSelf || mLoading) return false;
				Transform p = mTransform.mParent;
				return (object)p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			mActiveSelf = value;
			Engine.refreshTree(this);
		}

		public Collider collider { get { return GetComponent<Collider>(); } }

		// Poses the object as the clip has it at that time; nothing here is posed.
		public void SampleAnimation(AnimationClip clip, float time) { }

		public Component AddComponent(Type componentType)
		{
			// The components a type requires are added first, so its Awake finds them.
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (find(r.m_Type0) == null) AddComponent(r.m_Type0);
			}
			Component c = Engine.construct(componentType);
			Engine.attach(this, c);
			if (mPlaceholderDepth < 0)
			{
				Engine.refresh(c);
				return c;
			}
			// A placeholder's component wakes once its fields are filled, before the objects made
			// for them.
			bool loading = mLoading;
			mLoading = true;
			Placeholder.fill(c, this, mPlaceholderDepth);
			Placeholder.join(this, c);
			mLoading = loading;
			Engine.refreshTree(this);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			Component c = find(type);
			// A placeholder gets the project component or collider asked of it (see Placeholder.implied).
			if (c == null && mPlaceholderDepth >= 0 && Placeholder.isAsked(type)) c = AddComponent(Placeholder.implied(this, type));
			return c;
		}

		internal Component find(Type type)
		{
			foreach (Component c in mComponents)
			{
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in mComponents)
			{
				if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}

		public Component GetComponentInChildren(Type type)
		{
			Component c = findInChildren(type);
			// Unlike Unity, whose GetComponentInChildren only searches and gives null when nothing
			// matches, a placeholder here gets the asked component added to itself when neither it
			// nor an active descendant holds one.
			if (c == null && mPlaceholderDepth >= 0 && Placeholder.isAsked(type) && find(type) == null) c = AddComponent(Placeholder.implied(this, type));
			return c;
		}

		private Component findInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			Component c = find(type);
			if (c != null) return c;
			foreach (Transform child in mTransform.mChildren)
			{
				c = child.gameObject.findInChildren(type);
				if (c != null) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			collect(type, includeInactive, found);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<Component> found = new List<Component>();
			collect(typeof(T), includeInactive, found);
			T[] result = new T[found.Count];
			for (int i = 0; i < result.Length; i++) result[i] = (T)(object)found[i];
			return result;
		}

		private void collect(Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in mComponents)
			{
				if (type.IsInstanceOfType(c)) found.Add(c);
			}
			foreach (Transform child in mTransform.mChildren) child.gameObject.collect(type, includeInactive, found);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = mTransform; (object)t != null; t = t.mParent)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				Component c = t.gameObject.find(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.sendMessage(this, methodName, value, options);
		}

		public static GameObject Find(string name) { return Engine.find(name); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.liveObjects())
			{
				if (go.activeInHierarchy && go.tag == tag) return go;
			}
			return null;
		}

	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
