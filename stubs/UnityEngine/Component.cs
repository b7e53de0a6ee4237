// Stand-in for the engine (Unity): components, behaviours that can be enabled, and script behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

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

		public Component GetComponent(string type) { return mGameObject.GetComponent(type); }

		public Component[] GetComponents(Type type) { return mGameObject.GetComponents(type); }

		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }

		public Component GetComponentInChildren(Type type) { return mGameObject.GetComponentInChildren(type); }

		public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }

		public T GetComponentInChildren<T>(bool includeInactive) { return mGameObject.GetComponentInChildren<T>(includeInactive); }

		public Component[] GetComponentsInChildren(Type type) { return mGameObject.GetComponentsInChildren(type); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return mGameObject.GetComponentsInChildren(type, includeInactive); }

		public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { mGameObject.GetComponentsInChildren(includeInactive, result); }

		public T GetComponentInParent<T>() { return mGameObject.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { mGameObject.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { mGameObject.SendMessage(methodName, value); }

		public void SendMessage(string methodName, SendMessageOptions options) { mGameObject.SendMessage(methodName, options); }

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

	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result = Engine.callByName(this, methodName, value, true);
			IEnumerator routine = result as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Engine.startCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine) { Engine.stopCoroutines(this, c => c.mRoutine == routine); }

		public void StopCoroutine(Coroutine routine) { Engine.stopCoroutines(this, c => c == routine); }

		public void StopCoroutine(string methodName) { Engine.stopCoroutines(this, c => c.mMethodName == methodName); }

		public void StopAllCoroutines() { Engine.stopCoroutines(this, c => true); }

		public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invoke(this, methodName, time, repeatRate); }

		public void CancelInvoke() { Engine.cancelInvoke(this, null); }

		public void CancelInvoke(string methodName) { Engine.cancelInvoke(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
