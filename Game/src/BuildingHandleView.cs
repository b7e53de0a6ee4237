/*
 * Wraps a BuildingHandle component as a UI view: Awake fetches the component from the assigned
 * handle object, and every other member forwards to it, so placement and move parameters and the
 * placement and deletion responses reach the handle through this view.
 */
using UnityEngine;


public class BuildingHandleView : UiViewBehaviour
{
    public GameObject handle;
    private BuildingHandle mHandle;

    public override void Awake()
    {
        base.Awake();
        // Every later member dereferences mHandle, so none of them may be called before Awake has
        // run.
        mHandle = handle.GetComponent<BuildingHandle>();
    }

    public override void show()
    {
        loadingRoot.SetActive(true);
        mHandle.show();
    }
    public override void hide()
    {
        // Hiding both hides and closes the handle before the root is deactivated, while show only
        // reactivates the root and shows the handle.
        mHandle.hide();
        mHandle.close();
        loadingRoot.SetActive(false);
    }

    public void setBuildingHandleParams(BuildingHandle.BuildingHandleParams data)
    {
        mHandle.setBuildingParams(data);
    }

    public void setBuildingMoveParams(BuildingHandle.BuildingMoveParams data)
    {
        mHandle.setBuildingMoveParams(data);
    }

    public void buildingPlacedResponse()
    {
        mHandle.buildingPlacedResponse();
    }

    public void buildingDeleteResponse(com.alvoria.anno.building.BuildingVO building)
    {
        mHandle.buildingDeleteResponse(building);
    }

    public void buildingPlacedFail()
    {
        mHandle.buildingPlacedFail();
    }

}
