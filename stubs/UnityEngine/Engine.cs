// Stand-in for the engine (Unity): the engine's inner bookkeeping — live objects, lifecycle calls,
// coroutines, invokes, deferred destruction and cloning. PlayerLoop drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		private sealed class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float due;
			public float rate;
			public bool cancelled;
		}

		private struct PendingDestroy
		{
			public Object target;
			public float due;
		}

		internal static readonly List<GameObject> sObjects = new List<GameObject>();
		private static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		private static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		private static readonly List<Invocation> sInvokes = new List<Invocation>();
		private static readonly List<PendingDestroy> sDestroyQueue = new List<PendingDestroy>();
		private static readonly Dictionary<(Type, string), MethodInfo> sLifecycle = new Dictionary<(Type, string), MethodInfo>();

		private const BindingFlags DECLARED = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// ---- objects ----

		internal static void register(GameObject go) { sObjects.Add(go); }

		internal static IEnumerable<GameObject> liveObjects() { return sObjects.ToArray(); }

		internal static void attach(GameObject go, Component c)
		{
			c.mGameObject = go;
			go.mComponents.Add(c);
			if (c is MonoBehaviour mb) sBehaviours.Add(mb);
		}

		// A component is made with its constructor that takes nothing; a script that has none is
		// made, as the engine makes it, with that of the nearest class above that has one.
		internal static Component construct(Type type)
		{
			Type t = type;
			while (t.GetConstructor(DECLARED, null, Type.EmptyTypes, null) == null) t = t.BaseType;
			if (t == type) return (Component)Activator.CreateInstance(type, true);
			object c = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			t.GetConstructor(DECLARED, null, Type.EmptyTypes, null).Invoke(c, null);
			return (Component)c;
		}

		internal static IEnumerable<Object> findObjects(Type type)
		{
			foreach (GameObject go in sObjects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.mComponents.ToArray())
				{
					if (type.IsInstanceOfType(c)) yield return c;
				}
			}
		}

		internal static GameObject find(string name)
		{
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in sObjects.ToArray())
			{
				if (!go.activeInHierarchy || go.name != parts[0]) continue;
				if (fromRoot && (object)go.mTransform.mParent != null) continue;
				if (parts.Length == 1) return go;
				Transform t = go.mTransform.Find(parts[1]);
				if ((object)t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		// ---- lifecycle ----

		internal static MethodInfo findMethod(Type type, string name, object arg, bool anyArity)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo withNone = null;
				MethodInfo withOne = null;
				foreach (MethodInfo m in t.GetMethods(DECLARED))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0) withNone = m;
					else if (ps.Length == 1 && anyArity && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) withOne = m;
				}
				if (arg != null && withOne != null) return withOne;
				if (withNone != null) return withNone;
				if (withOne != null) return withOne;
			}
			return null;
		}

		private static MethodInfo lifecycleMethod(Type type, string name)
		{
			MethodInfo m;
			if (!sLifecycle.TryGetValue((type, name), out m))
			{
				m = findMethod(type, name, null, false);
				sLifecycle[(type, name)] = m;
			}
			return m;
		}

		internal static object call(MonoBehaviour target, MethodInfo m, object arg)
		{
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		private static void callLifecycle(MonoBehaviour target, string name)
		{
			MethodInfo m = lifecycleMethod(target.GetType(), name);
			if (m == null) return;
			object result = call(target, m, null);
			if (result is IEnumerator routine && !target.mDestroyed && target.gameObject.activeInHierarchy)
			{
				startCoroutine(target, routine);
			}
		}

		private static void callByName(MonoBehaviour target, string methodName)
		{
			MethodInfo m = findMethod(target.GetType(), methodName, null, false);
			if (m == null)
			{
				Debug.LogError("Trying to call method " + target.GetType().Name + "." + methodName + " that does not exist.");
				return;
			}
			call(target, m, null);
		}

		// Brings one component's state in line with its object's active flag and its enabled flag:
		// Awake the first time its object is active, then OnEnable/OnDisable on each change.
		internal static void refresh(Component c)
		{
			if (c.mDestroyed || c.mGameObject == null) return;
			MonoBehaviour mb = c as MonoBehaviour;
			bool active = c.mGameObject.activeInHierarchy;
			if (active && !c.mAwoken)
			{
				c.mAwoken = true;
				if (mb != null) callLifecycle(mb, "Awake");
				if (c.mDestroyed) return;
				active = c.mGameObject.activeInHierarchy;
			}
			Behaviour b = c as Behaviour;
			bool live = active && (b == null || b.mEnabled);
			if (live && !c.mLive)
			{
				c.mLive = true;
				if (mb != null) callLifecycle(mb, "OnEnable");
			}
			else if (!live && c.mLive)
			{
				c.mLive = false;
				if (mb != null) callLifecycle(mb, "OnDisable");
			}
			if (!active && mb != null) stopCoroutines(mb);
		}

		internal static void refreshTree(GameObject go)
		{
			if (go.mDestroyed) return;
			foreach (Component c in go.mComponents.ToArray()) refresh(c);
			foreach (Transform child in go.mTransform.mChildren.ToArray()) refreshTree(child.gameObject);
		}

		// ---- destruction ----

		internal static void scheduleDestroy(Object target, float delay)
		{
			sDestroyQueue.Add(new PendingDestroy { target = target, due = Time.time + delay });
		}

		internal static void destroyNow(Object target)
		{
			if (target.mDestroyed) return;
			if (target is GameObject go)
			{
				List<GameObject> tree = new List<GameObject>();
				collectTree(go, tree);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.mComponents.ToArray()) disable(c);
				}
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.mComponents.ToArray()) finishComponent(c);
					g.mDestroyed = true;
					sObjects.Remove(g);
				}
				Transform parent = go.mTransform.mParent;
				if ((object)parent != null) parent.mChildren.Remove(go.mTransform);
			}
			else if (target is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + target.name + "'.");
			}
			else if (target is Component comp)
			{
				disable(comp);
				finishComponent(comp);
				if (comp.mGameObject != null) comp.mGameObject.mComponents.Remove(comp);
			}
			else
			{
				target.mDestroyed = true;
			}
		}

		private static void collectTree(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.mTransform.mChildren.ToArray()) collectTree(child.gameObject, tree);
		}

		private static void disable(Component c)
		{
			if (!c.mLive) return;
			c.mLive = false;
			if (c is MonoBehaviour mb) callLifecycle(mb, "OnDisable");
		}

		private static void finishComponent(Component c)
		{
			if (c.mDestroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (c.mAwoken) callLifecycle(mb, "OnDestroy");
				stopCoroutines(mb);
				cancelInvoke(mb, null);
				sBehaviours.Remove(mb);
			}
			c.mDestroyed = true;
		}

		private static void runDestroyQueue()
		{
			List<PendingDestroy> due = sDestroyQueue.FindAll(p => p.due <= Time.time);
			sDestroyQueue.RemoveAll(p => p.due <= Time.time);
			foreach (PendingDestroy p in due) destroyNow(p.target);
		}

		// ---- coroutines ----

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
			{
				Debug.LogError("Coroutine couldn't be started: the routine is null.");
				return null;
			}
			if (owner.mDestroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { mOwner = owner, mRoutine = routine };
			sCoroutines.Add(c);
			advance(c);
			return c;
		}

		private static void advance(Coroutine c)
		{
			if (c.mDone) return;
			c.mWaitFor = null;
			c.mAtEndOfFrame = false;
			c.mNested = null;
			bool more;
			try
			{
				more = c.mRoutine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (c.mDone) return;
			if (!more)
			{
				finish(c);
				return;
			}
			object yielded = c.mRoutine.Current;
			c.mYieldFrame = Time.frameCount;
			if (yielded is WaitForSeconds wait)
			{
				c.mWaitFor = wait;
				c.mResumeTime = Time.time + wait.mSeconds;
			}
			else if (yielded is WaitForEndOfFrame)
			{
				c.mAtEndOfFrame = true;
			}
			else if (yielded is Coroutine other)
			{
				if (!other.mDone)
				{
					c.mWaitFor = other;
					other.mWaitingParent = c;
				}
			}
			else if (yielded is IEnumerator inner)
			{
				Coroutine nested = new Coroutine { mOwner = c.mOwner, mRoutine = inner };
				nested.mWaitingParent = c;
				c.mWaitFor = nested;
				c.mNested = nested;
				sCoroutines.Add(nested);
				advance(nested);
			}
			else
			{
				c.mWaitFor = yielded;
			}
		}

		private static void finish(Coroutine c)
		{
			c.mDone = true;
			Coroutine parent = c.mWaitingParent;
			c.mWaitingParent = null;
			if (parent != null && !parent.mDone && parent.mWaitFor == c) advance(parent);
		}

		private static bool ready(Coroutine c, bool endOfFrame)
		{
			if (c.mDone || c.mOwner.mDestroyed) return false;
			if (endOfFrame || c.mAtEndOfFrame) return endOfFrame && c.mAtEndOfFrame;
			object w = c.mWaitFor;
			if (w is WaitForSeconds) return Time.frameCount > c.mYieldFrame && Time.time >= c.mResumeTime;
			if (w is Coroutine) return false;
			if (w is WWW www) return www.isDone;
			if (w is AsyncOperation op) return op.isDone;
			return Time.frameCount > c.mYieldFrame;
		}

		private static void runCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in sCoroutines.ToArray())
			{
				if (ready(c, endOfFrame)) advance(c);
			}
			sCoroutines.RemoveAll(c => c.mDone);
		}

		private static void stopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in sCoroutines.ToArray())
			{
				if (c.mOwner == (object)owner && !c.mDone) stop(c);
			}
		}

		private static void stop(Coroutine c)
		{
			c.mDone = true;
			if (c.mNested != null) stop(c.mNested);
		}

		// ---- invokes ----

		internal static void invoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			sInvokes.Add(new Invocation { owner = owner, methodName = methodName, due = Time.time + time, rate = repeatRate });
		}

		internal static void cancelInvoke(MonoBehaviour owner, string methodName)
		{
			foreach (Invocation i in sInvokes)
			{
				if (i.owner == (object)owner && (methodName == null || i.methodName == methodName)) i.cancelled = true;
			}
			sInvokes.RemoveAll(i => i.cancelled);
		}

		private static void runInvokes()
		{
			foreach (Invocation i in sInvokes.ToArray())
			{
				while (!i.cancelled && !i.owner.mDestroyed && i.due <= Time.time)
				{
					if (i.rate > 0f) i.due += i.rate;
					else i.cancelled = true;
					callByName(i.owner, i.methodName);
				}
			}
			sInvokes.RemoveAll(i => i.cancelled || i.owner.mDestroyed);
		}

		// ---- the frame ----

		private static void runStarts()
		{
			for (int round = 0; round < 100; round++)
			{
				List<MonoBehaviour> pending = sBehaviours.FindAll(b => b.mLive && !b.mStarted);
				if (pending.Count == 0) return;
				foreach (MonoBehaviour b in pending)
				{
					if (!b.mLive || b.mStarted) continue;
					b.mStarted = true;
					callLifecycle(b, "Start");
				}
			}
		}

		private static void runEach(string name)
		{
			foreach (MonoBehaviour b in sBehaviours.ToArray())
			{
				if (b.mLive && b.mStarted) callLifecycle(b, name);
			}
		}

		// Nothing is drawn, but each enabled camera in turn becomes the current one and the
		// scripts on it get OnPreRender and OnPostRender; then every script gets OnGUI once.
		// The last camera stays current after the frame.
		private static void render()
		{
			List<Camera> cameras = new List<Camera>();
			foreach (Object o in findObjects(typeof(Camera)))
			{
				if (((Camera)o).mLive) cameras.Add((Camera)o);
			}
			// Cameras are handled in the order their objects were registered, whereas Unity
			// renders cameras in order of their depth.
			foreach (Camera cam in cameras)
			{
				if (cam.mDestroyed) continue;
				Camera.current = cam;
				foreach (string message in new[] { "OnPreRender", "OnPostRender" })
				{
					foreach (Component c in cam.gameObject.mComponents.ToArray())
					{
						if (c is MonoBehaviour mb && mb.mLive) callLifecycle(mb, message);
					}
				}
			}
			// Unity raises OnGUI at least twice a frame (a layout event and a repaint event, plus
			// one per input event); here each live, started script gets exactly one call, with no
			// event behind it.
			runEach("OnGUI");
		}

		internal static void frame(float frameTime)
		{
			Time.sFrameCount++;
			Time.sUnscaledTime += frameTime;
			Time.sDeltaTime = frameTime;
			Time.sTime += Time.sDeltaTime;
			Time.sSmoothDeltaTime = Time.sFrameCount == 1 ? Time.sDeltaTime : Time.sSmoothDeltaTime + (Time.sDeltaTime - Time.sSmoothDeltaTime) * 0.2f;

			// No FixedUpdate or physics step runs in this frame, unlike Unity, which calls
			// FixedUpdate zero or more times before Update, depending on its fixed time step.
			runStarts();
			runEach("Update");
			foreach (Object o in findObjects(typeof(Animation)))
			{
				if (((Animation)o).mLive) ((Animation)o).advance(Time.sDeltaTime);
			}
			runInvokes();
			runCoroutines(false);
			runEach("LateUpdate");
			render();
			runCoroutines(true);
			// Scheduled destructions are carried out only here, after rendering and the
			// end-of-frame coroutines. So a target scheduled with no delay still gets this frame's
			// OnPreRender, OnPostRender and OnGUI calls, whereas Unity finishes such a Destroy
			// before rendering.
			runDestroyQueue();
			Input.keysDown.Clear();
			if (sQuitRequested && !sHasQuit) quit();
		}

		// An application event (focus, pause, quit) goes to every live behaviour that handles it.
		internal static void applicationMessage(string methodName, object arg)
		{
			foreach (MonoBehaviour b in sBehaviours.ToArray())
			{
				if (!b.mLive) continue;
				MethodInfo m = findMethod(b.GetType(), methodName, arg, true);
				if (m != null) call(b, m, arg);
			}
		}

		internal static bool sQuitRequested;
		internal static bool sHasQuit;

		// What a player does when it ends: OnApplicationQuit, then every object is destroyed.
		private static void quit()
		{
			sHasQuit = true;
			applicationMessage("OnApplicationQuit", null);
			foreach (GameObject go in sObjects.ToArray())
			{
				if ((object)go.mTransform.mParent == null) destroyNow(go);
			}
		}

		internal static void reset()
		{
			sQuitRequested = false;
			sHasQuit = false;
			foreach (GameObject go in sObjects.ToArray())
			{
				if ((object)go.mTransform.mParent == null) destroyNow(go);
			}
			sObjects.Clear();
			sBehaviours.Clear();
			sCoroutines.Clear();
			sInvokes.Clear();
			sDestroyQueue.Clear();
			Time.sTime = Time.sDeltaTime = Time.sSmoothDeltaTime = Time.sUnscaledTime = 0f;
			Time.sFrameCount = 0;
			Camera.current = null;
		}

		// ---- messages ----

		internal static void sendMessage(GameObject go, string methodName, object value, SendMessageOptions options)
		{
			bool received = deliver(go, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// Messages are not sent to inactive objects.
		private static bool deliver(GameObject go, string methodName, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.mComponents.ToArray())
			{
				if (!(c is MonoBehaviour mb) || c.mDestroyed) continue;
				MethodInfo m = findMethod(mb.GetType(), methodName, value, true);
				if (m == null) continue;
				received = true;
				call(mb, m, value);
			}
			return received;
		}

		// ---- cloning ----

		internal static Object instantiate(Object original, bool hasPose, Vector3 position, Quaternion rotation)
		{
			if ((object)original == null || original.mDestroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if ((object)source == null)
			{
				Object copy = original.shallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			// A prefab's instance is a placeholder of its own: its fields fill from the top again.
			GameObject clone = cloneStructure(source, map, Math.Max(source.mPlaceholderDepth, 0));
			clone.mLoading = true;
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component) copyFields(pair.Key, pair.Value, map, 0);
			}
			if (hasPose)
			{
				clone.mTransform.position = position;
				clone.mTransform.rotation = rotation;
			}
			clone.mLoading = false;
			refreshTree(clone);
			return map[original];
		}

		private static GameObject cloneStructure(GameObject source, Dictionary<Object, Object> map, int shift)
		{
			GameObject go = new GameObject(source.name);
			go.mLoading = true;
			go.tag = source.tag;
			go.layer = source.layer;
			go.mActiveSelf = source.mActiveSelf;
			go.mPlaceholderDepth = source.mPlaceholderDepth < 0 ? -1 : Math.Max(source.mPlaceholderDepth - shift, 0);
			go.mFieldChild = source.mFieldChild;
			map[source] = go;
			map[source.mTransform] = go.mTransform;
			go.mTransform.localPosition = source.mTransform.localPosition;
			go.mTransform.localRotation = source.mTransform.localRotation;
			go.mTransform.localScale = source.mTransform.localScale;
			foreach (Component c in source.mComponents)
			{
				if (c is Transform) continue;
				Component copy = construct(c.GetType());
				if (c is Behaviour b) ((Behaviour)copy).mEnabled = b.mEnabled;
				attach(go, copy);
				map[c] = copy;
			}
			foreach (Transform child in source.mTransform.mChildren)
			{
				GameObject childCopy = cloneStructure(child.gameObject, map, shift);
				childCopy.mTransform.mParent = go.mTransform;
				go.mTransform.mChildren.Add(childCopy.mTransform);
				childCopy.mLoading = false;
			}
			go.mLoading = false;
			return go;
		}

		// Copies what the engine would serialise: public fields and [SerializeField] ones of script
		// types (every field of the engine's own holder types); references into the copied
		// hierarchy point at the copies.
		private static void copyFields(object source, object target, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = source.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform)) continue;
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(DECLARED))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					object value;
					if (copyValue(f.GetValue(source), map, depth, out value)) f.SetValue(target, value);
				}
			}
		}

		private static bool copyValue(object value, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = value;
			// A null field stays null in the copy, whereas Unity's serializer gives a null field
			// of a serializable class a fresh instance and turns a null array or List into an
			// empty one.
			if (value == null || value is string || value.GetType().IsValueType) return true;
			if (value is Object o)
			{
				Object mapped;
				if (map.TryGetValue(o, out mapped)) result = mapped;
				return true;
			}
			if (value is Delegate || depth > 7) return false;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					object item;
					copyValue(array.GetValue(i), map, depth + 1, out item);
					copy.SetValue(item, i);
				}
				result = copy;
				return true;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)value;
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object element in list)
				{
					object item;
					copyValue(element, map, depth + 1, out item);
					copy.Add(item);
				}
				result = copy;
				return true;
			}
			// The copy takes the value's runtime type, whereas Unity's serializer goes by the
			// field's declared type and would turn a derived instance into that declared base
			// class.
			if (type.IsDefined(typeof(SerializableAttribute), false) && (type.Namespace == null || !type.Namespace.StartsWith("System")))
			{
				object copy;
				try
				{
					copy = Activator.CreateInstance(type, true);
				}
				catch (MissingMethodException)
				{
					return false;
				}
				copyFields(value, copy, map, depth + 1);
				result = copy;
				return true;
			}
			return false;
		}
	}
}
