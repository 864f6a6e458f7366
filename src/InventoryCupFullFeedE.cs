/*
 * Look-at only: Will calls the cup's contents repulsive yet tempting, then the handler yields
 * E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryCupFullFeedE : InventoryScript<InventoryCupFullFeedE> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Ributtante! Ma allettante...", 523 );
		yield return E.Break;
	}
}
