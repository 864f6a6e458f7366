/*
 * Splits the combined item back into bellows and pipe when pulled, and gives a two-part look
 * remark with a pause and a turn between.
 */
using PowerTools;
using PowerTools.Quest;
using PowerScript;
using System.Collections;
using System.Collections.Generic;

public class InventoryBellowsPipe : InventoryScript<InventoryBellowsPipe> {
	private IEnumerator OnInteractInventory(IInventory thisItem)
	{
		// Other interact verbs do nothing.
		if (E.VerbIsPull) {
			C.Player.PlayAnimationBG("Combine");
			yield return C.Player.WaitForAnimTrigger("Action");
			yield return C.Will.Say("Nnnngh...", 611);
			// The swap waits for the Action trigger and the spoken line, then the animation runs
			// to its end.
			Inventories.BellowsPipe.Remove();
			Inventories.Bellows.Add();
			Inventories.Pipe.Add();
			yield return C.Player.WaitForTransition(true);
		}

		yield return E.Break;
	}

	private IEnumerator OnLookAtInventory(IInventory thisItem)
	{		
		yield return C.Will.Say("Questo ingegnoso adattamento mi ha permesso di allargare il foro d'uscita!", 612);
		yield return E.WaitSkip(2);
		yield return C.Player.FaceDown(false);
		yield return C.Will.Say("Chissà poi perché?!", 613);
		yield return E.Break;
	}
}
