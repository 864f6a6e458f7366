/*
 * Examining the fuse has Will read its label and notice the broken filament. This sets
 * knowsFuseIsBroken, plays a fourth-wall aside, and then turns on the PencilBorrow option in the
 * GrandmaLivingRoom dialogue.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryFuse : InventoryScript<InventoryFuse> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "L'etichetta dice: fusibile in grafite 10H.", 534 );
		yield return C.Will.Say ( "Non sono un esperto, ma mi sembra che il filamento sia rotto.", 535 );
		Globals.Flag ( "knowsFuseIsBroken" );
		yield return C.Player.FourthWallDown();
		yield return E.WaitSkip ( 0.5f );
		yield return C.Will.Say ( "... fusibile in grafite?", 536 );
		yield return C.Player.FourthWallUp();
		D.GrandmaLivingRoom.OptionOn ( "PencilBorrow" );
	}
}
