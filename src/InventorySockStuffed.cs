using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

/// <summary>
/// Gives the stuffed sock a look line. The last word is spoken between FourthWallDown and
/// FourthWallUp.
/// </summary>
public class InventorySockStuffed : InventoryScript<InventorySockStuffed>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
        yield return C.Will.Say("Avverto come un sentore di...");
        // The Down and Up pair brackets only the final word; the lines before it are spoken
        // normally.
        yield return C.Player.FourthWallDown();
        yield return C.Will.Say("morte.");
        yield return C.Player.FourthWallUp();
		yield return E.Break;        
	}
}
