namespace flash.filters {
	/// <summary>
	/// A filter applied to sprites when drawn; it only marks that the effect is wanted.
	/// </summary>
	public class ShaderFilter : Object {
	}
}
