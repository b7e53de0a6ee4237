/*
 * Gives the remote loader the class name CanvasFacebook to load.
 */
namespace Facebook {
	public class CanvasFacebookLoader : global::FB.RemoteFacebookLoader {
		protected override string className { get { return "CanvasFacebook"; } }
	}
}
