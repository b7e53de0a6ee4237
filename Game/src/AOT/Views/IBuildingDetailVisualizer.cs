/*
 * Extends IDetailVisualizer with building detail and upgrade-cost updates taking a Building, and
 * exposes an integer entity id.
 */
using System.Collections.Generic;
using com.alvoria.anno.go;

namespace AOT.Views
{
	public interface IBuildingDetailVisualizer : IDetailVisualizer
	{
		void updateBuildingDetails(Building building, List<ConfirmationButton> confirmButtons);

		void updateUpgradeCosts(Building building);

		int entityId
		{
			get;
		}
	}
}
