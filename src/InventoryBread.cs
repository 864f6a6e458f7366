/*
 * Looking at this item just ends the handler without any reaction.
 */
using PowerTools;
using PowerTools.Quest;
using System.Collections;
using System.Collections.Generic;

public class InventoryBread : InventoryScript<InventoryBread> {
	private IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return E.Break;
	}
}
