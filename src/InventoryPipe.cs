using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Handles the pipe. When the bellows are active, using it joins pipe and bellows into the combined
/// BellowsPipe item.
/// </summary>
public class InventoryPipe : InventoryScript<InventoryPipe>
{
	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
        // The Active check of the bellows, not the item argument, decides whether the two are
        // combined.
        if (I.Bellows.Active)
        {
            yield return C.Player.PlayAnimation("Combine");
            // Both parts are removed and the combined item is added only after the awaited
            // animation ends.
            I.Pipe.Remove();
            I.Bellows.Remove();
            I.BellowsPipe.Add();
            yield return C.Will.Say("Sembra andare bene!");
        }
		yield return E.Break;        
	}

	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("Un pezzo di tubo.");        
		yield return E.Break;        
	}
}
