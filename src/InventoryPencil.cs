using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Handles the intact pencil. It gives a look line and, depending on which tool is active, refuses
/// tool use. Nothing here changes the inventory.
/// </summary>
public class InventoryPencil : InventoryScript<InventoryPencil>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("Sembra che questa sia la sola matita con la mina intatta rimasta in tutta la casa.");
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
        // The file and the hammer share one refusal, and they are checked before the tongs.
        if (I.File.Active || I.Hammer.Active)
        {
		yield return C.Will.Say("Così rischio di distruggere la mina.");
        }
        else if (I.Tongs.Active)
        {
            // The tongs get an animation and then a failure line; the pencil stays as it is.
            yield return C.Will.PlayAnimation("Combine");
            yield return C.Will.Say("Acc!");
            yield return C.Will.Say("Non riesco a mantenere a lungo la presa.");
        }
		yield return E.Break;
	}
}
