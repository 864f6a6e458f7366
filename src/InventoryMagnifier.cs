/*
 * Look-at only: Will says a line about ants being done for, then the handler yields E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryMagnifier : InventoryScript<InventoryMagnifier> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Formiche siete finite!", 585 );
		yield return E.Break;
	}
}
