/*
 * Look-at only: Will names the item as a file, the tool, then the handler yields E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryFile : InventoryScript<InventoryFile> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Una lima.", 600 );
		yield return E.Break;
	}
}
