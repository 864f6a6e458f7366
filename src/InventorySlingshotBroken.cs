using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Handles the broken slingshot. It gives a look line, and using the rubber band on it repairs it
/// back into the plain slingshot, using up the band.
/// </summary>
public class InventorySlingshotBroken : InventoryScript<InventorySlingshotBroken>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("L'elastico è rotto.");        
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
        // Only the rubber band repairs it; any other item gets no reply.
        if (item == I.RubberBand)
        {
            I.SlingshotBroken.Remove();
            I.RubberBand.Remove();
            I.Slingshot.Add();
            yield return C.Will.Say("Riparata! Potente come non mai!");
        }        
		yield return E.Break;        
	}
}
