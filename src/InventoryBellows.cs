/*
 * Combines the bellows with whichever pipe item is active, swapping both parts for the combined
 * item after the combine animation, then Will comments.
 */
using PowerTools;
using PowerTools.Quest;
using PowerScript;
using System.Collections;
using System.Collections.Generic;

public class InventoryBellows : InventoryScript<InventoryBellows> {
	private IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		// The plain pipe is checked first, so if both pipes are active only it is combined; with
		// neither active, nothing happens.
		if (Inventories.Pipe.Active) {
			yield return C.Player.PlayAnimation("Combine");
			Inventories.Pipe.Remove();
			Inventories.Bellows.Remove();
			Inventories.BellowsPipe.Add();
			yield return C.Will.Say("Sembra andare bene!", 589);
		} else if (Inventories.HornPipe.Active) {
			yield return C.Player.PlayAnimation("Combine");
			Inventories.HornPipe.Remove();
			Inventories.Bellows.Remove();
			Inventories.HornBellows.Add();
			yield return C.Will.Say("Fatto! Ora dovrebbe suonare come si deve!", 590);
		}
		yield return E.Break;
	}

	private IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("Un mantice.", 591);
		yield return E.Break;
	}
}
