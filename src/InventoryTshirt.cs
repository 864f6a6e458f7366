using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Handles the T-shirt. Using it speaks two lines, removes the shirt and changes to the alleyway
/// room, whose entry sequence then ends the game.
/// </summary>
public class InventoryTshirt : InventoryScript<InventoryTshirt>
{
	IEnumerator OnInteractInventory(IInventory thisItem)
	{
		if (E.VerbIsUse)
		{
            yield return C.Will.Say("Wow! Splendida e lucente!");
            yield return C.Will.Say("Posso finalmente uscire con gli amici!");
            // The shirt is removed before the room change, so the alleyway starts without it in
            // the inventory.
            I.Tshirt.Remove();
            yield return E.ChangeRoom(R.Alleyway);
        }
		yield return E.Break;        
	}

	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
        yield return C.Will.Say("La mia maglietta heavy metal! Tutta sbrilluccicante come nuova! Grazie nonna!");
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		yield return E.Break;        
	}
}
