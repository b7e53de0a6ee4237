/*
 * Relays UI event messages that reach this GameObject to two sets of subscribers: the plain
 * delegate fields and the Event fields. Each handler calls its delegate, if one is set, with this
 * listener's gameObject and the event value. It then calls fire on the matching Event with the
 * value alone. Get finds or creates the component, so repeated calls on one object share one
 * listener.
 */
using RalroTix;
using UnityEngine;

/// <summary>
/// Simple event listener used to let you hook up events to objects without having to subclass MonoBehaviour.
/// </summary>

[AddComponentMenu("NGUI/Internal/Event Listener")]
public class UIEventListener : MonoBehaviour
{
	/// <summary>
	/// Holds any caller-supplied value kept alongside the handlers.
	/// </summary>
	public object parameter;

	/// <summary>
	/// Delegates
	/// </summary>

	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);
	public delegate void FloatDelegate (GameObject go, float delta);
	public delegate void VectorDelegate (GameObject go, Vector2 delta);
	public delegate void ObjectDelegate (GameObject go, GameObject draggedObject);
	public delegate void StringDelegate( GameObject go, string text );
	public delegate void KeyCodeDelegate( GameObject go, KeyCode key );

	/// <summary>
	/// Current event delegates
	/// </summary>

	public VoidDelegate onSubmit;
	public VoidDelegate onClick;
	public VoidDelegate onDoubleClick;
	public BoolDelegate onHover;
	public BoolDelegate onPress;
	public BoolDelegate onSelect;
	public FloatDelegate onScroll;
	public VectorDelegate onDrag;
	public ObjectDelegate onDrop;
	public StringDelegate onInput;
	public KeyCodeDelegate onKey;

	/// <summary>
	/// Fired after the matching delegate, with only the event value and not the GameObject.
	/// </summary>
	public Event mOnClick;
	public Event mOnSubmit;
	public Event mOnDoubleClick;
	public Event<bool> mOnHover;
	public Event<bool> mOnPress;
	public Event<bool> mOnSelect;
	public Event<float> mOnScroll;
	public Event<Vector2> mOnDrag;
	public Event<GameObject> mOnDrop;
	public Event<string> mOnInput;
	public Event<KeyCode> mOnKey;

    /// <summary>
    /// The null check covers only the delegate, so delegate subscribers run before fire is reached
    /// on the Event field.
    /// </summary>
    void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); mOnSubmit.fire(); }
	void OnClick() { if (onClick != null) onClick(gameObject); mOnClick.fire(); }
	void OnDoubleClick () { if (onDoubleClick != null) onDoubleClick(gameObject); mOnDoubleClick.fire(); }
	void OnHover (bool isOver) { if (onHover != null) onHover(gameObject, isOver); mOnHover.fire(isOver); }
	void OnPress (bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); mOnPress.fire(isPressed); }
	void OnSelect (bool selected) { if (onSelect != null) onSelect(gameObject, selected); mOnSelect.fire(selected); }
	void OnScroll (float delta) { if (onScroll != null) onScroll(gameObject, delta); mOnScroll.fire(delta); }
	void OnDrag (Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); mOnDrag.fire(delta); }
	/// <summary>
	/// The delegate gets this listener's gameObject first and the dropped object go second, while
	/// fire gets only go.
	/// </summary>
	void OnDrop (GameObject go) { if (onDrop != null) onDrop(gameObject, go); mOnDrop.fire(go); }
	void OnInput (string text) { if (onInput != null) onInput(gameObject, text); mOnInput.fire(text); }
	void OnKey( KeyCode key ) { if (onKey != null) onKey(gameObject, key); mOnKey.fire(key); }

	/// <summary>
	/// Get or add an event listener to the specified game object.
	/// </summary>

	static public UIEventListener Get (GameObject go)
	{
		// Reusing an existing component means two calls to Get on one object return the same
		// listener, so assigning a delegate field replaces earlier handlers while += adds to them.
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
