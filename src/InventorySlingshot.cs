using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Handles the plain slingshot. Pull hands off to the shared Globals.SlingshotFail routine, and the
/// look line depends on the "SlingshotLoaded" flag.
/// </summary>
public class InventorySlingshot : InventoryScript<InventorySlingshot>
{
	IEnumerator OnInteractInventory(IInventory thisItem)
	{
		if (E.VerbIsPull)
		{
			// The upgraded slingshot waits on the same routine, so both respond to Pull in the
			// same way.
			yield return Globals.SlingshotFail();
		}
		yield return E.Break;        
	}

	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
        // Whether the slingshot is loaded is read from this global flag; this script never sets
        // it.
        if (Globals.Flagged("SlingshotLoaded"))
        {
            yield return C.Will.Say("E' carica! Meno male che ha la sicura!");
        }
        else
        {
            yield return C.Will.Say("La mia infallibile fionda.");
        }
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		yield return E.Break;        
	}
}
