/*
 * Gives the rope a single look line and defines no other handlers.
 */
using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

public class InventoryRope : InventoryScript<InventoryRope>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("Una corda molto robusta.");        
		yield return E.Break;        
	}
}
