using UnityEngine;

/// <summary>
/// Applied once in Awake and multiplied into the existing local scale, so re-enabling the object
/// does not scale it again.
/// </summary>
public class PlatformDependentScale : MonoBehaviour
{
	public bool inversScale = false;

	public void Awake()
	{		
		float scaleFactor = RalroTix.Resources.ScaleFactorIndicator.scaleFactor;
		
		Vector3 currentScale = this.transform.localScale;
		
		// because all mobiles have a solution bigger then the artists medium resolution, graphics which are scaled to a specific box size are to big.
		// so they have to be scaled down
		if(inversScale)
		{
			// Inverse mode divides by the factor; a factor of 2 turns a scale of 1 into 0.5.
			this.transform.localScale = currentScale * (1/scaleFactor);
		}
		else
		{
			this.transform.localScale = currentScale * scaleFactor;
		}
	}
}
