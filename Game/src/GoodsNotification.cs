/// <summary>
/// Names of the notifications carrying the goods container of the current island. A value must equal what the sender sends.
/// </summary>
public static class GoodsNotification
{
	public const string GOODS_CHANGE = "IslandGoodsChanged";
	public const string GOODS_INIT = "GoodsInitialized";
}
