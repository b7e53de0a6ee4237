using FluorineFx.AMF3;

namespace com.alvoria.anno.good {
	/// <summary>
	/// Incoming and outgoing amounts of a good.
	/// </summary>
	public class GoodStatsVO : BaseGoodStatsVO {
    }
}
