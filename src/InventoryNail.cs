/*
 * Files the nail. Using the file on it plays the combine animation, then swaps Nail for NailShort
 * in the inventory. The other handlers only end the event.
 */
using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

public class InventoryNail : InventoryScript<InventoryNail>
{
	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
        // Any other item falls through with no response from this script.
        if (item == I.File)
        {
            yield return C.Player.PlayAnimation("Combine");
            // The swap waits for the awaited animation to finish, so the inventory changes only
            // after it plays.
            I.Nail.Remove();
            I.NailShort.Add();
            yield return C.Will.Say("Ecco fatto. Ora dovrebbe essere della misura giusta");
        }
		yield return E.Break;        
	}

	IEnumerator OnInteractInventory(IInventory thisItem)
	{
		yield return E.Break;        
	}

	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return E.Break;        
	}
}
