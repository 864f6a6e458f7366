/*
 * Inventory script for the candle. Its interact, use-item and look-at handlers each only yield
 * E.Break and add no reaction of their own.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryCandle : InventoryScript<InventoryCandle> {
	IEnumerator OnInteractInventory ( IInventory thisItem ) { yield return E.Break; }
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) { yield return E.Break; }
	IEnumerator OnLookAtInventory ( IInventory thisItem ) { yield return E.Break; }
}
