/*
 * Cup of liquor. Looking at it has Will note that the liquor is oily and flammable, while the
 * interact and use-item handlers only yield E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryCupFullLiquor : InventoryScript<InventoryCupFullLiquor> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Questo liquore è molto oleoso, nonché infiammabile.", 524 );
		yield return E.Break;
	}
	
	IEnumerator OnInteractInventory ( IInventory thisItem ) { yield return E.Break; }
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) { yield return E.Break; }
}
