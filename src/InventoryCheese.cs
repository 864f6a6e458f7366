/*
 * Cheese script. Looking at it gives one line from Will, and using another item on it only yields
 * E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryCheese : InventoryScript<InventoryCheese> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Stantio, muffo, verminoso: una prelibatezza!", 592 );
		yield return E.Break;
	}
	
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) { yield return E.Break; }
}
