/*
 * Gives the painting item a single look line and defines no other handlers.
 */
using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

public class InventoryPainting : InventoryScript<InventoryPainting>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("Il probiszio Calpurnio scruta fiero l'orizzonte ignaro del tragico destino che lo attende.");        
		yield return E.Break;        
	}
}
