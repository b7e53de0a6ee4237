/*
 * A button view notified with the island value object when the island changes.
 */
using PureMVC.Patterns;

using com.alvoria.anno.gui.model.vo;

namespace AOT.Views
{
    public interface IIslandInfoButtonView
    {
        void onIslandChanged(IslandGVO island);
    }
}
