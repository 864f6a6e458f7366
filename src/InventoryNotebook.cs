/*
 * Handles the notebook. Looking reads a dedication with a short pause before the punchline.
 * Pulling tears out a paper sheet unless one is already held. Using an item on it replies only
 * when the pencil is the active item.
 */
using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

public class InventoryNotebook : InventoryScript<InventoryNotebook>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Will.Say("Oh, una dedica dal mio carissimo cugino Kent!");
		yield return C.Will.Say("\"Caro cugino Will\"");
		yield return C.Will.Say("\"Sei sempre il solito perdente!\"");
        yield return E.WaitSkip(0.5f);
		yield return C.Will.Say("Eheh, troppo forte!");
		yield return E.Break;        
	}

	IEnumerator OnInteractInventory(IInventory thisItem)
	{
		if (E.VerbIsPull)
		{ 
			// This guard stops the player from holding two sheets torn by this action.
			if (C.Player.HasInventory(I.PaperSheet))
			{ 
				yield return C.Will.Say("Ne ho già uno, meglio usarlo prima di strapparne un altro.");
			}
			else
			{ 
				SystemAudio.Play("PaperRip");
				I.PaperSheet.Add();
				// The tear path speaks no line, so it yields ConsumeEvent to mark the interaction
				// as handled.
				yield return E.ConsumeEvent;
			}		  
		}		
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		// This checks the pencil's Active state instead of the item argument, so any other item
		// gets no reply.
		if (I.Pencil.Active)
		{
			yield return C.Will.Say("Non è il momento per scrivere la mia autobiografia!");
		}
		yield return E.Break;
	}
}
