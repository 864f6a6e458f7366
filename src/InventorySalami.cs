using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Defines look and interact handlers for the salami, and both end the event without a reply.
/// </summary>
public class InventorySalami : InventoryScript<InventorySalami>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return E.Break;        
	}

	IEnumerator OnInteractInventory(IInventory thisItem)
	{
		yield return E.Break;        
	}
}
