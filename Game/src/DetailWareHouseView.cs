/// <summary>
/// Warehouse detail panel under the "warehouse" interest. Building updates set the title and upkeep
/// through the shared helper, and upgrade cost updates do nothing. The level and capacity labels
/// change only through the public setters.
/// </summary>
public class DetailWareHouseView : BuildingDetailVisualizerBehaviour
{
    public UILabel title;
    public UILabel level;
    public UILabel upkeep;
    public UILabel capacity;

    private readonly string[] mInterests = new[] { "warehouse" };

    public override string[] interests
    {
        get { return mInterests; }
    }

    protected override void customUpdateBuildingDetails(com.alvoria.anno.go.Building building)
    {
        SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);
    }

    protected override void customUpdateUpgradeCosts(com.alvoria.anno.go.Building building)
    {
    }

    public void setLevel(int level)
    {
        this.level.setIntText(level);
    }
    
    public void setCapacity(int capacity)
    {
        this.capacity.setIntText(capacity);
    }
}
