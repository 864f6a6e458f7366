/*
 * Looking at the empty cup makes Will say one line describing it as roomy and empty.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryCupEmpty : InventoryScript<InventoryCupEmpty> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Una tazza capiente e vuota.", 521 );
		yield return E.Break;
	}
}
