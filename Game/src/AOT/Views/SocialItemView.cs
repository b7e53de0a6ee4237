/*
 * Holds a picture texture for a social entry and shows it on a UI texture, sizing both the picture
 * and its shadow to the texture's pixel size.
 */
namespace AOT.Views
{
    public class SocialItem
    {
        public UnityEngine.Texture2D picture;
    }
}

public class SocialItemView : UnityEngine.MonoBehaviour, AOT.Views.IItemView<AOT.Views.SocialItem>
{
    public UITexture picture;

    public UnityEngine.GameObject shadow;

    public AOT.Views.Util.ItemController itemController { get; set; }

    public void setup() { }

    public void update(AOT.Views.SocialItem item)
    {
        // A null item or a missing picture leaves the previous texture and scale in place; a 64x48
        // texture gives the scale (64, 48, 1).
        if (item != null && item.picture != null)
        {
            UnityEngine.Vector3 scale = new UnityEngine.Vector3(item.picture.width, item.picture.height, 1f);
            picture.mainTexture = item.picture;
            picture.transform.localScale = scale;
            shadow.transform.localScale = scale;
        }
    }
}
