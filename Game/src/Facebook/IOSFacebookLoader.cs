/*
 * Overrides the base loader's fb property with an IOSFacebook component fetched through
 * FBComponentFactory.
 */
namespace Facebook
{
	public class IOSFacebookLoader : global::FB.CompiledFacebookLoader
	{
		protected override IFacebook fb
		{
			get
			{
				return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew);
			}
		}
	}
}
