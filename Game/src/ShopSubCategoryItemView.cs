/// <summary>
/// Item view for one shop subcategory row. update sets its label to the localized text for the
/// category's name, and setup does nothing.
/// </summary>
public class ShopSubCategoryItemView : UnityEngine.MonoBehaviour, AOT.Views.IItemView<com.alvoria.anno.gui.model.vo.ShopCategoryGVO>
{
    public UILabel subcategoryLabel;

    public AOT.Views.Util.ItemController itemController { get; set; }

    public void setup() { }

    public void update(com.alvoria.anno.gui.model.vo.ShopCategoryGVO description)
    {
        AnnoNGUIExtensions.setLocalizedCategoryText(subcategoryLabel, description.name);
    }
}
