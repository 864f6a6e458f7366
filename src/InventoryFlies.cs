/*
 * Look-at has Will describe the flies as dead and suitably poisoned. The interact and use-item
 * handlers only yield E.Break, with no reaction.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryFlies : InventoryScript<InventoryFlies> {
	IEnumerator OnInteractInventory ( IInventory thisItem ) { yield return E.Break; }
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) { yield return E.Break; }
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Stecchite e avvelenate al punto giusto.", 552 );
		yield return E.Break;
	}
}
