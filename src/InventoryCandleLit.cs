/*
 * Reactions for the lit candle. Looking at it has Will say that it is lit. Using another item on
 * it picks one line according to which item that is.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryCandleLit : InventoryScript<InventoryCandleLit> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "La candela è accesa.", 520 );
		yield return E.Break;
	}
	
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) {
		if ( item == I.Pencil ) {
			yield return C.Will.Say ( "La fiammella della candela bruciacchia a malapena il legno della matita.", 688 );
		} else if ( item == I.Notebook ) {
			yield return C.Will.Say ( "Non lo voglio bruciare tutto!", 572 );
		} else if ( item == I.PaperSheet ) {
			// The paper sheet is removed before Will speaks, so it is already gone while the line
			// plays. Any item other than these three gets no line, only E.Break.
			I.PaperSheet.Remove ( 1 );
			yield return C.Will.Say ( "Acc! La carta è bruciata all'istante!", 709 );
		}
		yield return E.Break;
	}
}
