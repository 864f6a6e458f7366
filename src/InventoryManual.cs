/*
 * Handles the maintenance-manual item. Looking reads its cover until the "useManual" occurrence
 * exists, and after that dismisses the book as useless. Using or opening it plays a reveal that
 * ends in a fourth-wall aside. The first use records "useManual", bumps "CounterRHHandbook" and
 * sets achievements, so later looks and uses take the shorter branches.
 */
using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

public class InventoryManual : InventoryScript<InventoryManual>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
        // A count below 1 means the manual has never been used or opened; the E.FirstOccurrence
        // call in OnInteractInventory is what records it.
        if (E.GetOccurrenceCount("useManual") < 1)
        {
            yield return C.Will.Say("\"ElectroRodent 2000 - Manuale del manutentore\"");
            yield return C.Will.Say("E' il manuale di manutenzione del generatore a criceti!");
        }
        else
        {
            yield return C.Will.Say("Un libro inutile.");
        }

        yield return E.Break;        
	}

	IEnumerator OnInteractInventory(IInventory thisItem)
	{
        if (E.VerbIsUse||E.VerbIsOpen)
        { 
            // True only on the first use or open, and that same call makes the look handler switch
            // to its "useless" line from then on.
            if (E.FirstOccurrence("useManual"))
            {
                // If the player never looked at the manual first, the cover text is spoken here so
                // it is still heard once.
                if (I.Manual.FirstLook)
                {
                    yield return C.Will.Say("\"ElectroRodent 2000 - Manuale del manutentore\"");
                    yield return C.Will.Say("E' il manuale di manutenzione del generatore a criceti!");                    
                }
                yield return C.Will.Say("Dunque, vediamo come si ripara il genera...");
                yield return C.Will.Say("Hey!");
                E.Occurrence("CounterRHHandbook");
                Globals.SetAchievement("A_RH_HANDBOOK", true);
                Globals.SetAchievementFishmaster();
            }
            // The aside runs on every use or open, whether or not it is the first.
            yield return C.Player.FourthWallDown();
            yield return C.Will.Say("Qualcuno ha messo la sovraccoperta del manuale di manutenzione del generatore su un altro libro: \"L'arte di trollare\"...");
            yield return C.Player.FourthWallUp();
        }
			
		yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		yield return E.Break;
	}
}
