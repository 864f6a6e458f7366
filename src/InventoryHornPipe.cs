/*
 * Horn fitted with the pipe. Using it while the bellows is active turns the horn pipe and bellows
 * into the combined horn bellows. Pulling it separates it back into the horn and pipe.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryHornPipe : InventoryScript<InventoryHornPipe> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Ora l'imboccatura è più stretta.", 614 );
		yield return E.Break;
	}
	
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) {
		// Like the horn's own combine, this checks which item is active rather than the item
		// argument.
		if ( I.Bellows.Active ) {
			yield return C.Player.PlayAnimation ( "Combine" );
			I.HornPipe.Remove ( 1 );
			I.Bellows.Remove ( 1 );
			I.HornBellows.Add ( 1 );
			yield return C.Will.Say ( "Fatto! Ora dovrebbe suonare come si deve!", 615 );
		}
		yield return E.Break;
	}
	
	IEnumerator OnInteractInventory ( IInventory thisItem ) {
		if ( E.VerbIsPull ) {
			C.Player.PlayAnimationBG ( "Combine" );
			yield return C.Player.WaitForAnimTrigger ( "Action" );
			yield return C.Player.Say ( "Nnnngh...", 0 );
			I.HornPipe.Remove ( 1 );
			I.Horn.Add ( 1 );
			I.Pipe.Add ( 1 );
			yield return C.Player.WaitForTransition ( true );
		}
		yield return E.Break;
	}
}
