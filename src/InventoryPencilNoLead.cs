using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Gives the lead-less pencil a single look line and defines no other handlers.
/// </summary>
public class InventoryPencilNoLead : InventoryScript<InventoryPencilNoLead>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("Questa matita non ha la mina.");
		yield return E.Break;        
	}
}
