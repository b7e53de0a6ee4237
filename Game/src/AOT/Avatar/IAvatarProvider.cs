/*
 * Declares avatar asset lookup by gender and integer category, plus reading and saving the
 * player's avatar description.
 */
using System.Collections.Generic;

namespace AOT.Avatar
{
	public interface IAvatarProvider
	{
		List<AvatarAssetCategoryDescription> getAssetsForCategory(global::com.alvoria.anno.avatar.AvatarGender gender, int category);

		AvatarAssetDescription getPlayerAvatar();

		void saveAvatar(AvatarAssetDescription avatar);
	}
}
