// Stand-in for the engine (Unity): components, behaviours that can be enabled, and script behaviours.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwoken;
		internal bool mLive;

		public GameObject gameObject { get { return mGameObject; } }

		public Transform transform { get { return mGameObject == null ? null : mGameObject.mTransform; } }

		public override string name
		{
			get { return mGameObject == null ? base.name : mGameObject.name; }
			set { if (mGameObject == null) base.name = value; else mGameObject.name = value; }
		}

		public string tag
		{
			get { return mGameObject.tag; }
			set { mGameObject.tag = value; }
		}

		public Camera camera { get { return GetComponent<Camera>(); } }

		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }

		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }

		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }

		public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return mGameObject.GetComponentsInChildren(type, includeInactive); }

		public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, object value) { mGameObject.SendMessage(methodName, value); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { mGameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				Engine.refresh(this);
			}
		}
	}

	/// <summary>
	/// Unity's MonoBehaviour also has StopCoroutine and StopAllCoroutines; without them, a
	/// coroutine here ends when its routine finishes or throws, when its object goes inactive, or
	/// when the script is destroyed.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine); }

		public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invoke(this, methodName, time, repeatRate); }

		public void CancelInvoke() { Engine.cancelInvoke(this, null); }

		public void CancelInvoke(string methodName) { Engine.cancelInvoke(this, methodName); }
	}
}
