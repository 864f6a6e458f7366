/*
 * Gives the shortened nail, made by filing Nail, a single look line; its use and interact handlers
 * only end the event.
 */
using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

public class InventoryNailShort : InventoryScript<InventoryNailShort>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("L'ho ridimensionato alla perfezione!");        
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		yield return E.Break;        
	}

	IEnumerator OnInteractInventory(IInventory thisItem)
	{
		yield return E.Break;        
	}
}
