using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Handles the pot. Its only reply is a refusal when any of the three full feed cups is used on it,
/// telling the player to set the pot down before mixing.
/// </summary>
public class InventoryPot : InventoryScript<InventoryPot>
{
	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
        // Any one of the three full-cup variants triggers the refusal; all other items get no
        // reply.
        if (I.CupFullFeedA.Active || I.CupFullFeedE.Active || I.CupFullFeedL.Active)
        {
            yield return C.Will.Say("Meglio appoggiare la pentola da qualche parte prima di miscelare.");
            yield return C.Will.Say("Non voglio portarmi appresso un composto potenzialmente radioattivo");
        }
		yield return E.Break;        
	}

	IEnumerator OnInteractInventory(IInventory thisItem)
	{
		yield return E.Break;        
	}

	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return E.Break;        
	}
}
