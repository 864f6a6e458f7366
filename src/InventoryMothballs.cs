/*
 * Handles the mothballs item, which turns on the "MothballsEaten" flag. The first Use eats them:
 * it plays an animation, renames the item and sets the flag, which then picks the look line and
 * the slingshot refusal line. Eating may also award A_MALNUTRITION.
 */
using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

public class InventoryMothballs : InventoryScript<InventoryMothballs>
{
	IEnumerator OnInteractInventory(IInventory thisItem)
	{
        // The flag makes eating a one-time action; later uses skip straight to E.Break.
        if (E.VerbIsUse&&!Globals.Flagged("MothballsEaten"))
        {
            yield return C.Player.PlayAnimation("EatCandy");
            yield return C.Player.FaceDown(false);
            yield return C.Will.Say("Caramelle gusto... canfora...");
            I.Mothballs.Description = "&237 canfora";
            Globals.Flag("MothballsEaten");

            // The flag was set just above, so the result rests on "CounterBarsEaten": a count of 1
            // awards A_MALNUTRITION, while 0 does not.
            if (Globals.Flagged("MothballsEaten")&&E.GetOccurrenceCount("CounterBarsEaten")>0)
            {
                Globals.SetAchievement("A_MALNUTRITION", true);
            }
        }
		yield return E.Break;        
	}
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
        if (!Globals.Flagged("MothballsEaten"))
        {
            yield return C.Will.Say("Queste caramelle hanno un aspetto orribile e un odore strano: forse sono presucchiate.");                    
        }
        else
        {
            yield return C.Will.Say("Naftalina. Neutralizza gli insetti e il senso del gusto.");                    
        }
        yield return E.Break;        
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
        // Either slingshot variant gets a refusal, but only while it is unloaded; a loaded
        // slingshot gets no reply here.
        if (item == I.Slingshot || item == I.SlingshotUpgraded)
        {
            if (!Globals.Flagged("SlingshotLoaded"))
            {
                if (Globals.Flagged("MothballsEaten")) yield return C.Will.Say("Le palline di naftalina sono troppo morbide per fungere da proiettili.");
                else yield return C.Will.Say("Queste caramelle sono troppo morbide per fungere da proiettili.");
            }
        }
		yield return E.Break;
	}
}
