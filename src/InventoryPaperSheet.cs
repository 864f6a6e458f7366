/*
 * Handles the paper sheet. Its look handler ends at once. Using an item on it replies only when
 * the pencil is active.
 */
using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

public class InventoryPaperSheet : InventoryScript<InventoryPaperSheet>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		// The pencil's Active state decides this; the item argument is not checked.
		if (I.Pencil.Active)
		{
			yield return C.Will.Say("Non è il momento per esercitarmi a firmare autografi!");
		}
		yield return E.Break;
	}
}
