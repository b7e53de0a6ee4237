/*
 * View object for one avatar category, filled from an AvatarCategoryVO by init. init returns the
 * object itself, so creating and filling can be chained, and it leaves icon and items for the
 * caller to set.
 */
namespace com.alvoria.anno.gui.model.vo
{
	using AvatarCategoryVO = com.alvoria.anno.avatar.AvatarCategoryVO;
	using ArrayCollection = mx.collections.ArrayCollection;

	public class AvatarCategoryGVO : flash.Object
	{
		public string name;
		public flash.Object icon;
		public string gender;
		public string displayName;
		public bool isMovable;
		public bool isColorable;
		public ArrayCollection items = new ArrayCollection(null);
		public bool enabled = true;

		public AvatarCategoryGVO()
		{
		}

		public virtual AvatarCategoryGVO init(AvatarCategoryVO category)
		{
			name = category.name;
			gender = category.gender.toString();
			isMovable = category.isMovable;
			isColorable = category.isColorable;
			displayName = category.name;
			return this;
		}

		public bool isSpreadable
		{
			get
			{
				// Only movable Eyes and Eyebrows categories count as spreadable, and the setter
				// discards any assigned value.
				return this.isMovable && (this.name == "Eyes" || this.name == "Eyebrows");
			}
			set
			{
			}
		}
	}
}
