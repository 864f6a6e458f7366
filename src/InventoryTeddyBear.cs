using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Gives the teddy bear three look lines spoken in order, and defines no other handlers.
/// </summary>
public class InventoryTeddyBear : InventoryScript<InventoryTeddyBear>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("E' Coccolino, l'orsacchiotto di quando ero bambino!");        
        yield return C.Will.Say("Un difetto di fabbricazione gli ha conferito un aspetto demoniaco...");        
        yield return C.Will.Say("Quanti incubi mi ha fatto venire, ma era così morbido!");        
		yield return E.Break;        
	}
}
