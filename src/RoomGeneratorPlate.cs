/*
 * Shows a close-up with the verb bar hidden and unclickable, restoring it on exit; any click is
 * consumed and sends the player back to the Basement.
 */
using System.Collections;
using System.Collections.Generic;
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;

public class RoomGeneratorPlate : RoomScript<RoomGeneratorPlate>
{
	void OnEnterRoom()
	{
		G.Verbs.Visible = false;
		G.Verbs.Clickable = false;
	}
	IEnumerator OnExitRoom( IRoom oldRoom, IRoom newRoom )
	{
		G.Verbs.Visible = true;
		G.Verbs.Clickable = true;
		yield return E.Break;
	}
	
	IEnumerator OnAnyClick()
	{
		yield return E.ConsumeEvent;
		E.ChangeRoomBG( R.Basement );
		yield return E.Break;
	}
}
