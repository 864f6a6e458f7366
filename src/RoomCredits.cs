/*
 * Plays the ending with the verb bar and cursor hidden. It fades each credit prop in and out in
 * the order of propNames, then scrolls a further credits prop and fades the music. Next it stages
 * a living-room scene: Grandma is moved to the kitchen, two props and Will are disabled, and
 * Globals.clickDisabled is set. Grandpa then snores and mumbles, with snoring toggled through the
 * living-room script. At the end the flag is cleared and the player is sent to the Stats room.
 */
using System.Collections;
using System.Collections.Generic;
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;

public class RoomCredits : RoomScript<RoomCredits>
{
	void OnEnterRoom()
	{
		G.Verbs.Visible = false;
		Cursor.Visible = false;
	}
	
	IEnumerator OnEnterRoomAfterFade()
	{
		yield return E.WaitSkip(2);
		
		SystemAudio.PlayMusic( "CreditsGettingReadyToGo" );
		// Cutscenes are started only in debug builds, and each StartCutscene in this method is
		// paired with an EndCutscene after its section.
		if ( Debug.isDebugBuild ) E.StartCutscene();
		foreach ( string theProp in propNames )
		{
			Prop( theProp ).Visible = true;
			yield return Prop( theProp ).Fade( 0, 1, 1, eEaseCurve.InOutSmooth );
			yield return E.WaitSkip(2);
			yield return Prop( theProp ).Fade( 1, 0, 1, eEaseCurve.InOutSmooth );
			Prop( theProp ).Visible = false;
		}
		if ( Debug.isDebugBuild ) E.EndCutscene();
		
		if ( Debug.isDebugBuild ) E.StartCutscene();
		Prop( "AdditionalCredsScroller" ).Visible = true;
		yield return Prop( "AdditionalCredsScroller" ).MoveTo( 0, 1744, 30 );
		if ( Debug.isDebugBuild ) E.EndCutscene();
		
		yield return E.WaitSkip(2);
		yield return E.WaitSkip(2);
		yield return Prop( "AdditionalCredsScroller" ).Fade( 1, 0, 1, eEaseCurve.InOutSmooth );
		yield return E.WaitSkip( 0.5f );
		SystemAudio.StopMusic( 2 );
		
		if ( Debug.isDebugBuild ) E.StartCutscene();
		
		C.Grandma.Room = R.Kitchen;
		R.LivingRoom.GetProp( "Flies" ).Disable();
		R.LivingRoom.GetProp( "Horn" ).Disable();
		C.Will.Disable();
		Globals.clickDisabled = true;
		yield return E.ChangeRoom( R.LivingRoom );
		
		yield return E.WaitSkip( 0.5f );
		// With the talk animation set to Idle, the snore lines play without the talking animation
		// until later lines switch it back to Talk.
		C.Grandpa.AnimTalk = "Idle";
		RoomLivingRoom.Script.SnoringAllow();
		SystemAudio.Play( "Snoring" );
		yield return C.Grandpa.Say( "Rooonfff... Zzzzz...", 10 );
		
		yield return E.WaitSkip( 0.5f );
		yield return C.Grandpa.Say( "Ronf... SNORT... Zzzzz...", 11 );
		
		// Snoring is blocked while Grandpa is awake and mumbling, and allowed again before he
		// falls back asleep.
		RoomLivingRoom.Script.SnoringBlock();
		C.Grandpa.AnimTalk = "MumbleTalk";
		C.Grandpa.AnimIdle = "MumbleTalk";
		yield return C.Grandpa.Say( "Uhm... hrruuum... Eh?!", 12 );
		yield return E.WaitSkip( 2 );
		
		C.Grandpa.AnimTalk = "Talk";
		yield return C.Grandpa.Say( "Will?! Eh... Will!", 13 );
		yield return E.WaitSkip( 2 );
		
		yield return C.Grandpa.Say( "Mi hai chiamato?", 14 );
		yield return E.WaitSkip( 2 );
		
		yield return C.Grandpa.Say( "M'era parso...", 15 );
		yield return C.Grandpa.PlayAnimation( "Mumble" );
		
		C.Grandpa.AnimTalk = "MumbleTalk";
		yield return C.Grandpa.Say( "Ehm... Hrrruuumm...", 16 );
		yield return E.WaitSkip( 0.5f );
		
		C.Grandpa.AnimTalk = "Talk";
		yield return C.Grandpa.Say( "Puah! Ho in bocca un saporaccio...", 17 );
		yield return C.Grandpa.PlayAnimation( "Mumble" );
		
		yield return E.WaitSkip( 0.5f );
		RoomLivingRoom.Script.SnoringAllow();
		C.Grandpa.AnimIdle = "Idle";
		C.Grandpa.AnimTalk = "Idle";
		yield return C.Grandpa.Say( "Rooonfff... Zzzzz...", 18 );
		
		yield return E.WaitSkip( 0.5f );
		yield return C.Grandpa.Say( "SNORT... Zzzzz...", 19 );
		
		C.Grandpa.AnimTalk = "Talk";
		yield return E.WaitSkip( 2 );
		
		SystemAudio.Stop( "Snoring" );
		if ( Debug.isDebugBuild ) E.EndCutscene();
		
		// Clears the flag set before the living-room scene and shows the cursor hidden on entry
		// before leaving for the Stats room.
		Globals.clickDisabled = false;
		Cursor.Visible = true;
		yield return E.ChangeRoom(R.Stats); // send to stats room
		
		yield return E.Break;
	}

	/// <summary>
	/// Credit props are shown one at a time in this order, and each name must match a prop in this
	/// room because Prop() is looked up by these strings.
	/// </summary>
	string[] propNames = { "GameBy", "FromIdea", "Writing", "Direction", "GameDesign", "Graphics", "Audio", "Programming", "Flogging", "Puns", "Janitor" };
	
}
