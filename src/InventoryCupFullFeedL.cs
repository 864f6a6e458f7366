/*
 * Look-at gives Will one line calling the contents horrible yet appetising. Using an item on this
 * cup only yields E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryCupFullFeedL : InventoryScript<InventoryCupFullFeedL> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Orribile! Ma appetibile...", 575 );
		yield return E.Break;
	}
	
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) { yield return E.Break; }
}
