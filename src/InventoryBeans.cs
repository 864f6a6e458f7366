/*
 * Handles look, use-item and interact events for this item; using either slingshot item on it
 * toggles the slingshot between loaded and unloaded.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using PowerScript;

public class InventoryBeans : InventoryScript<InventoryBeans>
{
	private IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("Questi fagioli pietrificati sono durissimi.", 593);
		yield return E.Break;
	}

	private IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		// Any other item falls through with no reaction.
		if (item == Inventories.Slingshot || item == Inventories.SlingshotUpgraded)
		{
			// The loaded flag decides the direction: a loaded slingshot is unloaded, otherwise it
			// is loaded.
			if (Globals.Flagged("SlingshotLoaded"))
			{
				Globals.SlingshotUnload();
				yield return C.Will.Say("Scaricata.", 594);
			}
			else
			{
				Globals.SlingshotLoad();
				yield return C.Will.Say("Pronta al fuoco!", 595);
			}
		}
		yield return E.Break;
	}

	private IEnumerator OnInteractInventory(IInventory thisItem)
	{
		yield return E.Break;
	}
}
