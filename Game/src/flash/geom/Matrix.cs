namespace flash.geom {
	/// <summary>
	/// A 2D transform handed to drawing calls; a new one is the identity.
	/// </summary>
	public class Matrix : Object {
	}
}
