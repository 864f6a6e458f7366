/*
 * Combined horn and bellows. Pulling it splits it back into the horn, bellows and pipe. Using it
 * works only in the living room: Will blows it, the camera shakes and the first blow grants an
 * achievement. Grandpa stirs and falls back asleep, and grandma comments if she is there.
 * HornBellowsUsed is then set, which changes the later look and pull lines.
 */
using System.Collections;
using UnityEngine;
using PowerTools.Quest;
using PowerScript;

public class InventoryHornBellows : InventoryScript<InventoryHornBellows> {
	IEnumerator OnInteractInventory ( IInventory thisItem ) {
		if ( E.VerbIsPull ) {
			C.Player.PlayAnimationBG ( "Combine" );
			yield return C.Player.WaitForAnimTrigger ( "Action" );
			yield return C.Player.Say ( "Nnnngh...", 1 );
			// One item is removed and three are added, leaving the horn, bellows and pipe as
			// separate inventory items.
			I.HornBellows.Remove ( 1 );
			I.Horn.Add ( 1 );
			I.Bellows.Add ( 1 );
			I.Pipe.Add ( 1 );
			yield return C.Player.WaitForTransition ( true );
			yield return C.Will.Say ( "Là!", 616 );
			if ( Globals.Flagged ( "HornBellowsUsed" ) ) {
				yield return C.Will.Say ( "Che questi oggetti mi siano più utili così?", 617 );
			}
		} else if ( E.VerbIsUse ) {
			if ( R.Current != R.LivingRoom ) {
				yield return C.Will.Say ( "Meglio andare in salotto o il nonno rischia di non sentire!", 618 );
			} else {
				yield return C.Player.WalkTo ( Point ( "HornSling" ) );
				yield return C.Player.FaceLeft ( false );
				Globals.SetSound ( Color.yellow, Point ( "SoundHornBellows" ) );
				C.Player.PlayAnimationBG ( "PlayHornBellows" );
				yield return C.Player.WaitForAnimTrigger ( "Blow" );
				SystemAudio.Play ( "HornSound" );
				E.Camera.Shake ( 3, 1, 2 );
				yield return C.Sound.Say ( "BROOOOOOOOOOOOOOH!!!", 8 );
				yield return E.WaitSkip ( 2 );
				C.Player.StopAnimation();
				// The counter guards the achievement. It is registered only on the first blow, so
				// later blows skip this block.
				if ( E.GetOccurrenceCount("CounterRHHorn") <= 0 ) {
					E.Occurrence ( "CounterRHHorn" );
					Globals.SetAchievement ( "A_RH_HORN", true );
					Globals.SetAchievementFishmaster();
				}
				yield return E.WaitSkip ( 0.5f );
				yield return C.Player.WaitForTransition ( true );
				// Snoring is blocked through the living room's room script while grandpa's wake-up
				// lines play, and allowed again before his snore line.
				RoomScript<RoomLivingRoom>.Script.SnoringBlock();
				yield return Prop("Flies").PlayAnimation ( "FliesScared" );
				Prop("Flies").Animation = "FliesUp";
				yield return C.Grandpa.Say ( "Eh?! Uh?! Cos... ah... eh...", 8 );
				yield return C.Grandpa.PlayAnimation ( "Mumble" );
				// Grandpa's talk animation is swapped to Idle for the mumbled snore line and
				// restored to Talk afterwards.
				C.Grandpa.AnimTalk = "Idle";
				RoomScript<RoomLivingRoom>.Script.SnoringAllow();
				yield return C.Grandpa.Say ( "Ronf... zzzz... ronf...", 9 );
				C.Grandpa.AnimTalk = "Talk";
				yield return Prop("Flies").PlayAnimation ( "FliesCalm" );
				Prop("Flies").Animation = "Flies";
				// Grandma's exchange plays only when she is in the living room. Otherwise Will
				// says a short resigned line instead.
				if ( C.Grandma.Room == R.LivingRoom ) {
					yield return C.Grandma.Say ( "Ottimo tentativo, davvero!", 54 );
					yield return C.Grandma.Say ( "Ti ho mai detto perché fu eletto capocaccia?", 55 );
					yield return C.Will.Say ( "Nah...", 619 );
					yield return C.Grandma.Say ( "Era l'unico nella valle a non svegliarsi al suono del corno.", 56 );
					yield return C.Player.FaceAway ( false );
					yield return C.Will.Say ( "Acc'!", 620 );
				} else {
					yield return C.Will.Say ( "Niente da fare...", 704 );
				}
				// The flag is set after either branch, so later looks and pulls use the
				// already-used lines.
				Globals.Flag ( "HornBellowsUsed" );
			}
		}
		yield return E.Break;
	}
	
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		if ( !Globals.Flagged("HornBellowsUsed") ) {
			yield return C.Will.Say ( "Il suo suono dev'essere devastante!", 621 );
			yield return C.Will.Say ( "Spero che non lasci danni permanenti.", 622 );
		} else {
			yield return C.Will.Say ( "Non è servito a molto...", 623 );
			yield return C.Will.Say ( "Forse mi tornerà utile per qualcos'altro.", 624 );
		}
		yield return E.Break;
	}
}
