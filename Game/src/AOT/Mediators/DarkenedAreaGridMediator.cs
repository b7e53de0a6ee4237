/*
 * Ties the island render grid to building selection. When a selection completes, the grid is shown
 * and the blocking preview is updated with it. When the building is unselected, the grid is hidden
 * along with the street connection points. Both lookups go through IslandRender.instance and yield
 * null when no render exists.
 */
using PureMVC.Interfaces;
using AOT.Render;
using com.alvoria.anno;
using com.alvoria.anno.player;

namespace AOT.Mediators {
public class DarkenedAreaGridMediator : BaseMediator {

    #region Constructor

    public DarkenedAreaGridMediator()
        : base(new [] { "BUILDING_SELECTED_DONE",
                        "BuildingUnselected" })
    {
        name = NAME;
    }

    #endregion

    #region Subject NAME

    public const string NAME = "DarkenedAreaGridMediator";

    #endregion

    #region Notifications

    /// <summary>
    /// Every notification is ignored when there is no UI or no grid, so the cases below need no
    /// grid check. The connection points are checked separately since they can be null on their
    /// own.
    /// </summary>
    public override void handleNotification(INotification n) {
        var grid = getGrid();
        if (@global.ui == null || grid == null) {
            return;
        }

        switch (n.name) {
        case "BUILDING_SELECTED_DONE":
            grid.show();
            BlockingPreview.updateCurrentBuilding(grid);
            break;
        case "BuildingUnselected":
            grid.dontShow();
            var connectionPoints = getStreetConnectionPoints();
            if (connectionPoints != null) {
                connectionPoints.hide = true;
            }
            break;
        }
    }

    #endregion

    #region Auxillaries

    Grid getGrid() {
        var render = IslandRender.instance;
        return null == render ? null : render.grid;
    }

    InfoLayerStreetConnectionPoints getStreetConnectionPoints() {
        var render = IslandRender.instance;
        return null == render ? null : render.streetConnectionPoints;
    }

    #endregion
}
}
