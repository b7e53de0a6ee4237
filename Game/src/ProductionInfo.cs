/*
 * Groups a production building with its available production items and the item producer screen's
 * separator descriptions.
 */
using System.Collections.Generic;
using com.alvoria.anno.go;
using com.alvoria.anno.itemproduction;

public struct ProductionInfo
{
	public Building productionBuilding;

	public List<ProductionItemVO> availableItems;

	public List<ItemProducerScreenView.ItemProducerItemSeparatorDescription> separators;
}
