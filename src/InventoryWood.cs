using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Handles the wood. Its only reply is a refusal when the lit candle is used on it.
/// </summary>
public class InventoryWood : InventoryScript<InventoryWood>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
        // The unlit candle and every other item get no reply.
        if (item == I.CandleLit)
        { 
            yield return C.Will.Say("Non voglio trasformarmi in una torcia umana!");
        }
		yield return E.Break;
	}
}
