/*
 * Supplies the Android Facebook component, adding it if none exists yet.
 */
namespace Facebook {
    public class AndroidFacebookLoader : global::FB.CompiledFacebookLoader {
        protected override IFacebook fb {
            get { return FBComponentFactory.GetComponent<AndroidFacebook>(IfNotExist.AddNew); }
        }
    }
}
