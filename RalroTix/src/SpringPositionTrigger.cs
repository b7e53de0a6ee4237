using UnityEngine;

/// <summary>
/// Holds the spring positions an object can move to and starts one of them at a time.
/// </summary>
public class SpringPositionTrigger : MonoBehaviour
{
	public SpringPosition[] springPositions;

	void Awake()
	{
		if ( springPositions == null || springPositions.Length == 0 ) { springPositions = GetComponents<SpringPosition>(); }
	}

	/// <summary>
	/// Stops the other springs and starts the given one.
	/// </summary>
	public void trigger( SpringPosition springPosition )
	{
		springPositions.disableAll();
		springPosition.enabled = true;
	}

	public void trigger( int index )
	{
		trigger( springPositions[index] );
	}
}
