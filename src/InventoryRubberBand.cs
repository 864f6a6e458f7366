using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Handles the rubber band. It gives a look line and a Pull reaction, and when used on the plain
/// slingshot it replaces both with the upgraded slingshot.
/// </summary>
public class InventoryRubberBand : InventoryScript<InventoryRubberBand>
{
	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
        // Only the plain slingshot upgrades; other items, the upgraded slingshot among them, fall
        // through.
        if (item == I.Slingshot)
        {
            I.Slingshot.Remove();
            I.RubberBand.Remove();
            I.SlingshotUpgraded.Add();
            yield return C.Will.Say("Potente come non mai!");
        }        
		yield return E.Break;        
	}

	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("Un elastico molto potente.");        
		yield return E.Break;        
	}

	IEnumerator OnInteractInventory(IInventory thisItem)
	{
		// Pulling gives a line only and leaves the item unchanged.
		if (E.VerbIsPull)
		{ 
			yield return C.Will.Say("Ahio! Me lo sono tirato sulle dita!");  
        }

        yield return E.Break;        
	}
}
