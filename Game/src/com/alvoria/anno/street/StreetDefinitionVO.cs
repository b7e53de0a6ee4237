/*
 * Street definition that exposes its inherited id and cost container through getId and getCosts.
 */
namespace com.alvoria.anno.street {
	using com.alvoria.anno.cost;

	public class StreetDefinitionVO : BaseStreetDefinitionVO {

		public int getId() {
			return id;
		}

		public CostContainerVO getCosts() {
			return costs;
		}
	}
}
