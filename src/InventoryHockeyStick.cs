/*
 * Look-at only: Will starts to joke about cracked heads, corrects himself to sporting triumphs,
 * then the handler yields E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryHockeyStick : InventoryScript<InventoryHockeyStick> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Chissà quante teste avrà spacc... ehm... chissà di quanti trionfi sportivi sarà stata protagonista!", 541 );
		yield return E.Break; }
}
