/*
 * Look-at gives Will one line calling the cup's contents terrifying yet inviting. The interact and
 * use-item handlers only yield E.Break, with no reaction.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryCupFullFeedA : InventoryScript<InventoryCupFullFeedA> {
	IEnumerator OnInteractInventory ( IInventory thisItem ) { yield return E.Break; }
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) { yield return E.Break; }
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Terrificante! Ma invitante...", 522 );
		yield return E.Break;
	}
}
