/*
 * Hammer script. Look-at gives Will one line naming it, and the interact handler only yields
 * E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryHammer : InventoryScript<InventoryHammer> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Un martello.", 601 );
		yield return E.Break;
	}
	
	IEnumerator OnInteractInventory ( IInventory thisItem ) { yield return E.Break; }
}
