using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Handles the sock. It gives a look line, and using the cheese on it combines both into the
/// stuffed sock.
/// </summary>
public class InventorySock : InventoryScript<InventorySock>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("L'olezzo è indescrivibile.");        
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
        // Only the cheese combines; both source items are removed before the stuffed sock is
        // added.
        if (item == I.Cheese)
        {
            I.Sock.Remove();
            I.Cheese.Remove();
            I.SockStuffed.Add();
            yield return C.Will.Say("Ugh! Tanfo al quadrato!");
        }
		yield return E.Break;        
	}
}
