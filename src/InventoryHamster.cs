/*
 * Using an item on the hamster only ever produces a refusal line. The line is chosen by which
 * inventory item is currently active, not by the item argument.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryHamster : InventoryScript<InventoryHamster> {
	IEnumerator OnInteractInventory ( IInventory thisItem ) { yield return E.Break; }
	
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) {
		// The checks run in order, so the plain full cup is handled before its ingredient
		// variants, and those before the raw foods. With none of them active, nothing is said.
		if ( I.CupFullFeed.Active ) {
			yield return C.Will.Say ( "Meglio metterlo in posizione prima.", 537 );
		} else if ( I.CupFullFeedA.Active || I.CupFullFeedE.Active || I.CupFullFeedL.Active ) {
			yield return C.Will.Say ( "Non posso dargli gli ingredienti grezzi!", 538 );
		} else if ( I.Salami.Active || I.Cheese.Active || I.Bread.Active ) {
			yield return C.Will.Say ( "Il carburante sbagliato potrebbe comprometterne il funzionamento!", 539 );
		}
		yield return E.Break;
	}
	
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Criceto modello TurboMax, il meglio sulla piazza!", 540 );
		yield return E.Break; }
}
