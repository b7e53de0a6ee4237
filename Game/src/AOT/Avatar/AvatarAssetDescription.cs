/*
 * Pairs an avatar gender with the part categories described for it.
 */
using com.alvoria.anno.avatar;

namespace AOT.Avatar
{
    public class AvatarAssetDescription
    {
        public AvatarGender gender { get; set; }
        public AvatarAssetCategoryDescription[] categories { get; set; }
    }
}
