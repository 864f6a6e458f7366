using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Handles the upgraded slingshot, with the same behaviour as the plain one. Pull hands off to
/// Globals.SlingshotFail, and the look line changes with the "SlingshotLoaded" flag; only the
/// unloaded description differs.
/// </summary>
public class InventorySlingshotUpgraded : InventoryScript<InventorySlingshotUpgraded>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
        if (Globals.Flagged("SlingshotLoaded"))
        {
            yield return C.Will.Say("E' carica! Meno male che ha la sicura!");
        }
        else
        {
            yield return C.Will.Say("La mia infallibile fionda potenziata con l'elastico delle mutande.");
        }
		yield return E.Break;        
	}

	IEnumerator OnInteractInventory(IInventory thisItem)
	{
		if (E.VerbIsPull)
		{
			// This shared routine keeps the Pull outcome the same as it is for the plain
			// slingshot.
			yield return Globals.SlingshotFail();
		}
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		yield return E.Break;        
	}
}
