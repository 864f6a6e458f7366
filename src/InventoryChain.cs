/*
 * Look-at reaction only: Will describes a balled-up heavy metal T-shirt, then the handler yields
 * E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryChain : InventoryScript<InventoryChain> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "La mia maglietta heavy metal tutta appallottolata.", 577 );
		yield return E.Break;
	}
}
