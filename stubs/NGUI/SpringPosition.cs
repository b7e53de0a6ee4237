// Stand-in for NGUI's SpringPosition: eases its transform toward a target position each frame, then disables itself.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		Transform t = transform;
		Vector3 next = Vector3.Lerp(t.localPosition, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
		bool arrived = (next - target).sqrMagnitude < 0.0001f;
		if (arrived) next = target;
		t.localPosition = next;

		if (arrived) enabled = false;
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
		sp.enabled = true;
		return sp;
	}
}
