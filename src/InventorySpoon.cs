using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Defines a look handler for the spoon that ends the event without a reply.
/// </summary>
public class InventorySpoon : InventoryScript<InventorySpoon>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return E.Break;        
	}
}
