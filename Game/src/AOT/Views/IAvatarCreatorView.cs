/*
 * A view contract with one call, which hands the view an avatar provider.
 */
using AOT.Avatar;


namespace AOT.Views
{
    public interface IAvatarCreatorView
    {
        void setAssetProvider(IAvatarProvider provider);
    }
}
