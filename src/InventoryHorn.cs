/*
 * Horn script. Using the horn plays PlayHorn and then branches on the room. At the entrance with a
 * non-empty plant, the plant swings and is marked Shaked. In the living room, basement or kitchen,
 * a squeaking rat appears for a while. Anywhere else Will is disappointed. Using items on the horn
 * combines it with the pipe or the bellows pipe, and rejects the bare bellows.
 */
using System.Collections;
using UnityEngine;
using PowerTools.Quest;
using PowerScript;

public class InventoryHorn : InventoryScript<InventoryHorn> {
	IEnumerator OnInteractInventory ( IInventory thisItem ) {
		// The sound marker is set for any interact verb, before the verb check, at an offset of
		// (25, 50) from Will's position.
		Globals.SetSound ( Color.yellow, PowerScript.C.Will.Position + new Vector2 ( 25, 50 ) );
		if ( E.VerbIsUse ) {
			// Any plant status other than Empty passes this check, so the horn can shake the plant
			// again after it is already Shaked.
			if ( R.Current == R.Entrance && Globals.m_plantStatus != ePlantStatuses.Empty ) {
				yield return C.Player.WalkTo ( Point ( "PlayHorn" ) );
				yield return C.Player.FaceRight ( false );
				yield return PlayHorn();
				yield return E.WaitSkip ( 0.5f );
				// The plant switches to its swing animation during the squeak, is reset to
				// PlantFull afterwards, and only then does its status change.
				Prop("PlantFull").Animation = "PlantSwing";
				Globals.SetSound ( Globals.MakeColor ( 0x95641EFF ), Globals.RandomNeighborCircle ( Prop("PlantFull").LookAtPoint, 50, 15, eQuadrant.ALL ) );
				SystemAudio.Play ( "SfxSqueak" );
				yield return C.Sound.Say ( "*squeek*", 4 );
				Prop("PlantFull").Animation = "PlantFull";
				Globals.m_plantStatus = ePlantStatuses.Shaked;
				yield return C.Player.WaitForTransition ( true );
				yield return C.Player.FaceLeft ( false );
				yield return C.Will.Say ( "Cos'è stato?!", 542 );
				yield return C.Player.FaceDown ( false );
				yield return Prop("PlantFull").PlayAnimation ( "PlantFull" );
			} else if ( R.Current == R.LivingRoom || R.Current == R.Basement || R.Current == R.Kitchen ) {
				// Each of these three rooms needs a prop named Rat. It is enabled after the horn
				// plays and disabled by a delayed call after 15.
				IProp rat = R.Current.GetProp ( "Rat" );
				yield return PlayHorn();
				rat.Enable ( true );
				// The lambda captures this room's rat prop, so it disables that prop even if the
				// current room has changed by then.
				E.DelayedInvoke ( 15, () => rat.Disable() );
				Globals.SetSound ( Color.grey, Globals.RandomNeighborCircle ( rat.LookAtPoint, 20, 10, eQuadrant.ALL ) );
				SystemAudio.Play ( "SfxSqueak" );
				yield return C.Sound.Say ( "Squeak!", 5 );
				Globals.SetSound ( Color.grey, Globals.RandomNeighborCircle ( rat.LookAtPoint, 20, 10, eQuadrant.ALL ) );
				SystemAudio.Play ( "SfxSqueak" );
				yield return C.Sound.Say ( "Squeak!", 6 );
			} else {
				yield return PlayHorn();
				yield return E.WaitSkip ( 0.5f );
				yield return C.Player.WaitForTransition ( true );
				yield return C.Player.FourthWallDown();
				yield return C.Will.Say ( "Mi sarei aspettato qualcosa di meglio...", 543 );
				yield return C.Player.FourthWallUp();
			}
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// Shared by all three use branches. It places the sound above the player and starts PlayHorn
	/// in the background. It waits for the Blow trigger so the squeak line matches the blow, then
	/// stops the animation after half a second.
	/// </summary>
	IEnumerator PlayHorn () {
		Globals.SetSoundPosition ( C.Player.Position + new Vector2(0,45) );
		C.Player.PlayAnimationBG ( "PlayHorn" );
		yield return C.Player.WaitForAnimTrigger ( "Blow" );
		yield return C.Sound.Say ( "*Squeeeeek*", 7 );
		yield return E.WaitSkip ( 0.5f );
		C.Player.StopAnimation();
		yield return E.Break;
	}
	
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) {
		// These are independent ifs, not else-ifs, so every check runs on each call. Each one
		// tests which item is active, not the item argument.
		if ( I.Pipe.Active ) {
			yield return C.Player.PlayAnimation ( "Combine" );
			I.Pipe.Remove ( 1 );
			I.Horn.Remove ( 1 );
			I.HornPipe.Add ( 1 );
			yield return C.Will.Say ( "Sembra andare bene!", 544 );
		}
		if ( I.BellowsPipe.Active ) {
			yield return C.Player.PlayAnimation ( "Combine" );
			I.BellowsPipe.Remove ( 1 );
			I.Horn.Remove ( 1 );
			I.HornBellows.Add ( 1 );
			yield return C.Will.Say ( "Fatto! Ora dovrebbe suonare come si deve!", 545 );
		}
		// The bare bellows does not fit. Will's line calls for an adapter, which matches the pipe
		// combinations above.
		if ( I.Bellows.Active ) {
			yield return C.Will.Say ( "Le misure non combaciano... Ci vorrebbe un riduttore.", 546 );
		}
		yield return E.Break;
	}
	
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "Il potente corno di Phallar! Non vedo l'ora di soffiarci dentro per sentirmi un vero uomo!", 547 );
		yield return E.Break; }
}
