/*
 * Handles the elastic pants. It gives a look line and refuses Pull. When the slingshot or the
 * tongs are used on the pants it replies but never changes the inventory.
 */
using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

public class InventoryPants : InventoryScript<InventoryPants>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("Mutandoni fortemente elasticizzati: ideali per interrompere la circolazione sanguigna verso gli arti inferiori.");        
		yield return E.Break;        
	}

	IEnumerator OnInteractInventory(IInventory thisItem)
	{
        // Only Pull replies; every other verb just ends the event.
        if (E.VerbIsPull)
		{ 
			yield return C.Will.Say("Disfarle a mani nude? Ci vorrebbe un'eternità!");  
        }

        yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
        // The plain slingshot only; the upgraded one matches neither branch and gets no reply.
        if (item == I.Slingshot)
        {
            yield return C.Will.Say("Buona idea, ma ci andrebbe solo l'elastico.");
        }
        else if (item == I.Tongs)
        {
            // The tongs attempt plays the combine animation, yet it leaves both items in place.
            yield return C.Player.PlayAnimation("Combine");
            yield return C.Will.Say("Acc! Non riesco ad estrarre l'elastico!");
        }        
		yield return E.Break;
	}
}
