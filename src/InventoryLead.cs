/*
 * Look-at only: Will names the item as a pencil lead, then the handler yields E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryLead : InventoryScript<InventoryLead> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Una mina di matita.", 548 );
		yield return E.Break;
	}
}
