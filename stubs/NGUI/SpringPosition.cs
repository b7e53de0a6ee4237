// Stand-in for NGUI's SpringPosition: eases its transform toward a target position each frame, then disables itself and reports.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished(SpringPosition spring);

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool worldSpace = false;
	public OnFinished onFinished;
	public GameObject eventReceiver;
	public string callWhenFinished;

	void Update()
	{
		Transform t = transform;
		Vector3 current = worldSpace ? t.position : t.localPosition;
		Vector3 next = Vector3.Lerp(current, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
		bool arrived = (next - target).sqrMagnitude < 0.0001f;
		if (arrived) next = target;
		if (worldSpace) t.position = next;
		else t.localPosition = next;

		if (arrived)
		{
			enabled = false;
			if (onFinished != null) onFinished(this);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			{
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Starts springing the object (its local position) to pos, adding the spring when it has none.
	/// </summary>
	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
