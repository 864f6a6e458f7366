using PowerTools.Quest;
using PowerScript;

using UnityEngine;
using PowerTools;
using System.Collections;
using System.Collections.Generic;

public class RoomLivingRoom : RoomScript<RoomLivingRoom>
{
	/// <summary>
	/// Seconds left until Grandma's next idle status change.
	/// </summary>
	float grandmaTimer;
	/// <summary>
	/// When set, SnoringStart does not start the snoring sound.
	/// </summary>
	bool snoringBlocked;

	#region Archway

	IEnumerator OnInteractHotspotKitchenArchway(IHotspot hotspot)
	{
		if (E.VerbIsWalkTo)
		{
			// Teleport is allowed before the walk, so the player can be moved to the kitchen
			// without finishing the walk on foot.
			Globals.AllowTeleport();
			yield return C.WalkToClicked();
			// The room changes only for the walk-to verb. Other verbs on the archway just end.
			C.Player.Room = R.Kitchen;
		}
		yield return E.Break;
	}

	#endregion

	#region Enter

	void OnEnterRoom()
	{
		// The player always enters from the kitchen archway, whatever room they came from.
		C.Player.SetPosition(Hotspot("KitchenArchway").WalkToPoint, eFace.None);
		C.Player.FaceLeft(false);

		// set up grandma
		CharacterGrandma.Script.InitGrandmaStatus();
	}

	#endregion

	#region Props

	IEnumerator OnInteractPropPencil(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.PlayAnimation("Use");		// "use pencil" animation
			yield return C.Grandma.Say("Hey! Cosa stai facendo?", 5);		// "Hey! What are you doing?"
			yield return C.Will.Say("errrr...", 371);		// "errr..."
			yield return C.Grandma.Say("Non toccare la mia matita!", 6);		// "Don't touch my pencil!"
			yield return C.Grandma.Say("È l'unica rimasta con la mina integra in tutta la casa.", 7);		// "It is the only one with a whole lead in the whole house."
			yield return E.WaitSkip();
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvPropPencil(IProp prop, IInventory item)
	{
		if (I.PencilNoLead.Active)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();

			// The swap is refused while Grandma is writing, since she is holding the pencil at
			// that moment.
			if (CharacterGrandma.Script.isWriting)
			{
				yield return C.Will.Say("Accidenti! Troppo tardi!", 372);		// "Hell! Too late!" <player thinking> "using that pencil with grandma"
			}
			else
			{
				// The prop swap waits for the "Action" trigger so that the pencil changes in the
				// middle of the animation, not before it starts.
				C.Player.PlayAnimationBG("UseLo", false);	// "use pencil holding from top" animation
				yield return C.Player.WaitForAnimTrigger("Action");
				// From here the working pencil prop is gone and only the useless one is shown. Its
				// description is changed to match.
				Prop("Pencil").Disable();
				Prop("UselessPencil").Enable();
				yield return E.WaitSkip();
				C.Player.StopAnimation();

				Prop("Pencil").Description = "&140 matita inservibile";		// "&140 useless pencil"
				I.PencilNoLead.Remove();
				I.Pencil.Add();
				// Both pencil dialogue options are switched off for good, because once the swap is
				// done the player already holds the working pencil.
				D.GrandmaLivingRoom.OptionOffForever("PencilBorrow");
				D.GrandmaLivingRoom.OptionOffForever("PencilWorking");
				E.StartCutscene();
				yield return E.WaitSkip();
				yield return E.WaitSkip();
				// pick up pencil
				C.Grandma.PlayAnimationBG("PickBrokenPencilUp", false);		// "pick broken pencil up" animation
				// The useless pencil is hidden between the two animation triggers while Grandma
				// holds it. It reappears when she puts it down, so only one pencil is ever visible
				// at a time.
				yield return C.Grandma.WaitForAnimTrigger("PickPencilUp");
				Prop("UselessPencil").Hide();
				yield return C.Grandma.WaitForAnimTrigger("PutPencilDown");
				Prop("UselessPencil").Show();

				yield return C.Grandma.WaitForTransition();
				yield return C.Grandma.Say("Oh, pare che la mina si sia rotta...", 8);		// "Oh, it seems the lead has broken..."
				yield return C.Grandma.Say("Che peccato, era l'ultima matita che avevo.", 9);		// "Too bad, it was my last pencil."
				yield return E.WaitSkip();
				yield return C.Grandma.Say("Leggerò le barzellette allora...", 10);		// "I will read jokes then..."
				// After this, Grandma uses the reading animations instead of writing ones.
				C.Grandma.AnimPrefix = "Read";
				E.EndCutscene();
			}
		}

		yield return E.Break;
	}

	IEnumerator OnUseInvCharacterGrandpa(ICharacter character, IInventory item)
	{
		if (I.Mothballs.Active)
		{
			// The mothballs work on Grandpa only after the MothballsEaten flag is set. Before
			// that, the player only comments on them.
			if (Globals.Flagged("MothballsEaten"))
			{
				yield return C.FaceClicked();
				yield return C.Will.Say("Non sono esattamente mentine ma potrebbero fare qualcosa per il letale fiato del nonno...", 373);		// "Not exactly mint but might do something about grandpa's lethal breath" (roughly)
				yield return C.Player.WalkTo(Point("GrandpaMothballs"));
				yield return C.FaceClicked();
				yield return C.Player.PlayAnimation("Use");		// "use mothballs on grandpa" animation
				I.Mothballs.Remove();
				yield return C.WalkToClicked();
				yield return C.FaceClicked();

				yield return E.WaitSkip(2);
				// The flies are scared off by Grandpa's breath first and die afterwards. After
				// that, the dead-flies prop replaces the live one.
				yield return Prop("Flies").PlayAnimation("FliesScared");
				Prop("Flies").Animation = "FliesUp";

				yield return C.Grandpa.Say("Uh?! Oh... *cough cough!*", 0);
				yield return C.Grandpa.Say("GLOM", 1);

				yield return E.WaitSkip(2);
				yield return Prop("Flies").PlayAnimation("FliesDying");
				// Disabling the flies and enabling the dead flies is what makes the flies pickable
				// through OnInteractPropDeadFlies.
				Prop("Flies").Disable();
				Prop("DeadFlies").Enable();

				yield return C.Will.Say("Queste mentine alla canfora hanno trasformato il nonno in un insetticida vivente!", 374);
				// "These camphor mints turned grandpa in a living insecticide."

				yield return C.Grandma.Say("... vivente?", 11);		// "... living?"
				yield return C.Will.FaceAway();
				yield return C.Will.Say("Più o meno...", 375);		// "More or less..."
				yield return C.Will.FaceAway();
			}
			else
			{
				yield return C.Will.Say("Dovrei prima assicurarmi che siano ancora commestibili.", 376);
				// "I should first make sure they are still edible"
			}
		}
		yield return E.Break;
	}

	#endregion

	#region Room Update

	IEnumerator OnEnterRoomAfterFade()
	{
		// The lazy music plays only before the generator works, and not when arriving from the
		// credits room.
		if (!Globals.Flagged("GeneratorWorking") && R.Previous != R.Credits)
		{
			SystemAudio.PlayMusic("LazyDay", 0);
		}

		SystemAudio.Play("Snoring");

		// On entry the fire crackle is quieter (0.4) than right after lighting it (1).
		if (Prop("Fire").Visible)
		{
			SystemAudio.PlayAmbientSound("FirePlace", 0.4f);
		}

		yield return E.Break;
	}

	/// <summary>
	/// Grandma's idle behaviour runs only while she is in this room and has not been robbed.
	/// Otherwise the timer is left frozen where it was.
	/// </summary>
	void Update()
	{
		if (!CharacterGrandma.Script.robbed && C.Grandma.Room == R.LivingRoom)
		{
			// The countdown pauses while Grandma is talking, so an idle change never cuts into her
			// lines.
			if (grandmaTimer > 0 && !C.Grandma.Talking)
			{
				grandmaTimer -= Time.deltaTime;
			}

			// The timer starts at zero, so the first frame in the room triggers a status update
			// straight away.
			if (grandmaTimer <= 0)
			{
				CharacterGrandma.Script.UpdateGrandmaStatus();
				// The integer overload of Random.Range excludes its maximum, so the next idle
				// change comes after a whole number of seconds from 4 to 11.
				grandmaTimer = Random.Range(4, 12);
			}
		}
	}

	#endregion

	IEnumerator OnUseInvPropFire(IProp prop, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// pencil on fire
		if (I.Pencil.Active)
		{
			yield return C.Player.PlayAnimation("Use");		// "use pencil on fire"
			I.Pencil.Remove();
			// The pencilInFire flag links this step to the tongs branch below. The tongs yield
			// lead only while the flag is set.
			Globals.Flag("pencilInFire");
			yield return C.Will.Say("Il legno della matita ha preso fuoco!", 377);
			Prop("Fire").Description = "&141 resti di matita";
		}

		// empty tongs over burning lead
		else if (I.Tongs.Active)
		{
			if (Globals.Flagged("pencilInFire"))
			{
				yield return C.Player.PlayAnimation("Use");
				// Taking the lead clears the flag and restores the fire's description, so the lead
				// can be collected only once per burned pencil.
				I.Lead.Add();
				Globals.Unflag("pencilInFire");
				Prop("Fire").Description = "&142 fuoco";
			}
			else
			{
				yield return C.Will.Say("Non c'è niente da raccogliere.", 378);
			}
		}

		// cup full of liquor
		else if (I.CupFullLiquor.Active)
		{
			yield return C.Will.Say("No, vorrei ancora avere un tetto sopra la testa.", 379);
			// "No, I'd still like to have a roof over my head."
		}

		// bellows
		else if (I.Bellows.Active)
		{
			yield return C.Will.Say("È già abbastanza vivace.", 380);		// "It is already lively enough."
		}

		// paper sheet
		else if (I.PaperSheet.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			I.PaperSheet.Remove();
			yield return C.Will.Say("Addio, tenero foglietto!", 381);		// "Farewell, dear sheet!"
			yield return E.WaitSkip(2);
			yield return C.Will.Say("Se n'è andato come cenere nel vento...", 382);		// "It disappeared like ash in the wind..."
		}

		// notebook
		else if (I.Notebook.Active)
		{
			yield return C.Will.Say("Potrebbe servirmi per le mie memorie!", 383);		// "Could be helpful for my memoirs!"
			yield return C.Will.Say("Magari un foglio alla volta?", 384);	//"Maybe just a sheet at the time?"
		}
		else
		{
			yield return E.Fallback();
		}

		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotFireplace(IHotspot hotspot, IInventory item)
	{
		// Only wood goes into the fireplace. Other items do nothing here.
		if (I.Wood.Active)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.PlayAnimation("Use");	// pick up wood animation
			I.Wood.Remove();
			// Enabling the wooden board is what lets the lit candle be used on it to light the
			// fire.
			Prop("WoodenBoard").Enable();
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvPropWoodenBoard(IProp prop, IInventory item)
	{
		if (I.CandleLit.Active)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.PlayAnimation("Use");	// light fire animation
			// Lighting the fire uses up the lit candle.
			Prop("Fire").Enable();
			// The fire starts at full ambient volume when it is lit. Re-entering the room later
			// uses 0.4 instead.
			SystemAudio.PlayAmbientSound("FirePlace", 1);
			I.CandleLit.Remove();
		}
		yield return E.Break;
	}

	#region Grandma Dialogue

	IEnumerator OnInteractCharacterGrandma(ICharacter character)
	{
		if (E.VerbIsTalkTo)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Will.Say("Ciao nonna!", 385);		// "Hi granny!"
			// The grandchild greeting is skipped once the Bye option of the dialogue has been
			// used.
			if (!D.GrandmaLivingRoom.GetOption("Bye").Used)
			{
				yield return C.Grandma.Say("Ah, Will! Il mio nipote preferito...", 12);		// "Ah, Will! My favorite grandchild..."
				yield return E.WaitSkip();
				yield return C.Grandma.Say("... se solo ne avessi un altro!", 13);		// "A shame I had only one..."
				yield return E.WaitSkip();
			}
			yield return C.Grandma.Say("Dimmi.", 14);		// "Tell me."

			D.GrandmaLivingRoom.Start();
		}

		yield return E.Break;
	}

	IEnumerator OnUseInvPropUselessPencil(IProp prop, IInventory item)
	{
		// The useless pencil reacts only to the working pencil. Other items are ignored.
		if (I.Pencil.Active)
		{
			yield return C.Will.Say("Preferisco tenermi quella funzionante!", 386);
			// "I prefer keeping the working one!"
		}
		yield return E.Break;
	}

	#endregion

	IEnumerator OnUseInvPropHorn(IProp prop, IInventory item)
	{
		#region Slingshot
		if (I.Slingshot.Active)
		{
			if (Globals.Flagged("SlingshotLoaded"))
			{
				yield return C.Player.WalkTo(Point("HornSling"), false);
				yield return C.Player.FaceLeft(false);
				// unload slingshot
				Globals.SlingshotUnload();
				C.Player.PlayAnimationBG("ShotSling", false);
				yield return C.Player.WaitForAnimTrigger("Hit");
				// The sound marker is placed at a random point near the horn. Its position changes
				// on every miss.
				Globals.SetSound(Color.yellow, Globals.RandomNeighborCircle(Prop("Horn").LookAtPoint, 25, 10, eQuadrant.ALL));
				C.Sound.SayBG("*ping*", 1);		// "*ping*" sound effect
				yield return Prop("Horn").PlayAnimation("HornSwing");
				yield return E.WaitSkip();
				yield return C.Will.Say("C'è mancato tanto così...", 387);
				// "I missed it by a whisker"

				E.Occurrence("CounterShotsFired");
				Globals.SetStat("S_SHOTS", E.GetOccurrenceCount("CounterShotsFired"), true);
				Globals.SetStatDependentAchievement("S_SHOTS", E.GetOccurrenceCount("CounterShotsFired"));
			}
			else
			{
				yield return C.Will.Say("Devo trovare dei proiettili adatti.", 388);		// "I need to find some ammunition."
			}
		}
		#endregion

		#region Upgraded slingshot
		else if (I.SlingshotUpgraded.Active)
		{
			if (Globals.Flagged("SlingshotLoaded"))
			{
				yield return C.Player.WalkTo(Point("HornSling"), false);
				yield return C.Player.FaceLeft(false);
				// unload slingshot
				Globals.SlingshotUnload();
				C.Player.PlayAnimationBG("ShotSling", false);
				yield return C.Player.WaitForAnimTrigger("Hit");
				// The upgraded slingshot knocks the horn down. The horn prop then stays on the
				// ground until it is picked up.
				Globals.SetSound(Color.yellow, Prop("Horn").LookAtPoint + new Vector2(15, -20));
				C.Sound.SayBG("*sdeng*", 2);
				yield return Prop("Horn").PlayAnimation("HornFly");
				Prop("Horn").Animation = "HornGround";

				yield return C.Will.Say("Potenza pura!", 389);
				yield return C.Player.WalkTo(Point("HornGround"), false);
				yield return C.Player.FaceLeft(false);

				// horn on ground on top of magazine
				PowerQuest.Get.Player.PlayAnimationBG("UseLo", false);	// "use slingshot holding from top" animation
				yield return PowerQuest.Get.Player.WaitForAnimTrigger("Action");
				// The horn prop is disabled and the horn item is added on the animation's "Action"
				// trigger, so the item appears when the hand reaches the ground.
				Prop("Horn").Disable();
				I.Horn.Add();

				// Waits for the pick-up animation to finish before the shot stats are updated.
				yield return PowerQuest.Get.WaitWhile(() => PowerQuest.Get.Player.Animating);

				E.Occurrence("CounterShotsFired");
				Globals.SetStat("S_SHOTS", E.GetOccurrenceCount("CounterShotsFired"), true);
				Globals.SetStatDependentAchievement("S_SHOTS", E.GetOccurrenceCount("CounterShotsFired"));
			}
			else
			{
				yield return C.Will.Say("Devo trovare dei proiettili adatti.", 390);
				// "I have to find appropriate ammo"
			}
		}
		#endregion
		yield return E.Break;
	}

	void HornBounceNoise()
	{
		// Any sound line still playing is cut off, so this bounce noise does not overlap an
		// earlier ping or sdeng.
		C.Sound.CancelSay();	// stop other noises
		// The bounce sound is placed relative to the horn's resting point on the ground, not at
		// the horn prop.
		Globals.SetSound(Color.yellow, Point("HornGround") + new Vector2(-15, -20));
		C.Sound.SayBG("*sdong*", 3);
	}

	#region Rat

	IEnumerator OnInteractPropRat(IProp prop)
	{
		yield return Globals.InteractWithRat();
		yield return E.Break;
	}

	#endregion

	#region Bookcase books

	IEnumerator OnLookAtHotspotBook1(IHotspot hotspot)
	{
		// Steal Their Breath
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Sviluppare l'alitosi - Come stroncare sul nascere rapporti sociali indesiderati\"", 391);
		// "Developing bad breath - How to stifle unwanted social interactions"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Ho provato e funziona! Credo di avere un talento naturale!", 392);
		// "I tried it and it works! I think I have a knack for it!"
		yield return C.Player.FourthWallUp();

		// Every bookcase look reports its hotspot to the shared book counter. Any new book hotspot
		// needs this same call.
		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook2(IHotspot hotspot)
	{
		// Grow Gigantic Turnips
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Coltivare rape giganti\"", 393);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("C'è anche una nota biografica in cui l'autore parla delle sue radici.", 394);
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook3(IHotspot hotspot)
	{
		// How To Suspend Gravity
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"L'antigravità e le sue applicazioni\"", 395);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Se lo inizi non riesci più a metterlo giù!", 396);
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook4(IHotspot hotspot)
	{
		// secrets of seduction
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"I segreti della seduzione\"", 397);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("... I segreti permangono anche dopo la lettura.", 398);
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook5(IHotspot hotspot)
	{
		// Labyrinth Of The Mind
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Il labirinto della mente\"", 399);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Disorientante...", 400);
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook6(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Il fantastico mondo degli adesivi industriali\"", 401); // "The Incredible World of Industrial Stickers"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Un libro che ti tiene incollato fino alla fine.", 402);
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook7(IHotspot hotspot)
	{
		// Simpleton's Guide to Gravity
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"La forza di gravità spiegata agli idioti\"", 403);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("L'approccio coi piedi per terra dell'autore lo rende facilmente comprensible.", 404);
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook8(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Come trasformare la cattive abitudini in vizi\"", 405);
		// "How to transform bad habits in vices"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Mica è facile, bisogna impegnarsi!", 406);
		// "It is not simple, it takes work!"
		yield return C.Will.Say("Comunque penso che non leggendolo riuscirò a coltivare il vizio dell'accidia", 407);
		// "Anyway I think that by not reading it I will be able to cultivate the vice of laziness"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook9(IHotspot hotspot)
	{
		// Clairvoyance for Gamblers
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"La chiaroveggenza applicata al gioco d'azzardo\"", 408);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Putroppo questo è solo il primo volume e insegna solo come prevedere di perdere...", 409);
		// "Unfortunately this is only the firstvolume and teaches only how to forecast your losses"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook10(IHotspot hotspot)
	{
		// Firm Up At Home
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Migliorare la forma fisica marcendo sul divano\"", 410);
		// "Improve your physical shape rotting on the couch"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("L'applicazione pedissequa dei precetti di questo libro mi ha consentito di trasformare il mio doppio mento in un triplo mento in un batter d'occhio.", 411);
		// "The slavish application of the instructions in this book allowed me to transform my double chin in a triple chin in a blink"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook11(IHotspot hotspot)
	{
		// Why Thinking Is Useless
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Perché pensare è inutile\"", 412);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("E' bastato il titolo a convincermi.", 413);
		// "The title has been enough to convince me"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook12(IHotspot hotspot)
	{
		// Double Your speedreading
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Raddoppia la tua velocità di lettura\"", 414);
		//"Double yout reading speed"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Funziona! Adesso riesco a non capire nulla di ciò che leggo in metà del tempo di prima!", 415);
		// "It works! Now I can not understand anything I read in halft the time I used to!"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook13(IHotspot hotspot)
	{
		// Beauty and Wellness series: renowing blots, warts & features too disgusting to mention
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Serie salute e bellezza: rimuovere porri, verruche ed altre escrescenze imbarazzanti\"", 416);
		//"Health and Beauty series removing warts, blots and other embarrassing outgrowths"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("E' un libro datato e pieno di pregiudizi: i canoni di bellezza sono cambiati.", 417);
		// "This book is old and full of prejudice: the canons of beauty had changed"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook14(IHotspot hotspot)
	{
		// Lucrative Indoor Trading
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Arricchirsi con il trading online\"", 418);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Adoro la fantascienza!", 419);
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook15(IHotspot hotspot)
	{
		// The Art Of Juggling: From Apprentice To Professional
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"L'arte della giocoleria da principiante a professionista\"", 420);
		//"The art of juggling from beginner to professional"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Per esperienza è meglio non saltare i primi capitoli ed evitare di iniziare subito con i coltelli.", 421);
		//"For experience is better not to jump to early chapters and avoid starting with with knives"
		yield return C.Player.FourthWallUp();

		// only goes up on first look because rat is hidden here
		if (Hotspot("Book15").FirstLook)
		{
			Globals.UpdateBookCount(R.Current, hotspot);
		}

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook16(IHotspot hotspot)
	{
		// Exploring Fauna In Uncleaned Armpits
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Spore, muffe e funghi: la fauna segreta del cavo ascellare\"", 422);
		//"Sepore, mold and mushrooms: the secret fauna of the armpit"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Include anche una preziosa appendice su licheni e mitili.", 423);
		//"Includes a pepcious apendix on lichens and mussels"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook17(IHotspot hotspot)
	{
		// Beauty And Wellness Series: Why Bother Using Deodorant?
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Serie salute e bellezza: Perché deodorarsi?\"", 424);
		//"Health and Beauty series: why using deodorant?"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Già, perché?", 425);
		//"Indeed: why?"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook18(IHotspot hotspot)
	{
		// Finish Reading What You Start: A Correspondence Course
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Finire ciò che si comincia - Corso per corrispondenza\"", 426);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Manca l'ultimo capitolo a causa di uno sciopero delle poste.", 427);
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook19(IHotspot hotspot)
	{
		// How to build your own time machine
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Costruisci da solo la tua macchina del tempo\"", 428);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Non trovo mai il tempo per iniziarlo.", 429);
		//"I can never find time to start it"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook20(IHotspot hotspot)
	{
		// Logic For The Ignorant: Argue Without Resorting To Your Hands
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Corso di logica per bifolchi: argomentare senza ricorrere alle mani\"", 430);
		//"Logic course for idiots: argument without using your hands"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Non capisco perché privarsi di un argomento così convincente. La nonna con me lo usa sempre.", 431);
		//"I don'\t understand why privating youself of such a convincing argument. My grandma always uses with me"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook22(IHotspot hotspot)
	{
		// How To Be An Autocrat
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Come diventare un autocrate\"", 432);
		//"How to become an autocrat"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Grazie a questo libro ho spadroneggiato su un formicaio per ben sei minuti prima di essere spodestato.", 433);
		//"Thanks to this book I bossed around an ant colony for six minutes before being removed"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook23(IHotspot hotspot)
	{
		// Raise Your self-esteem by treating othere as inferior
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Migliorare l'autostima trattando gli altri da inferiori\"", 434);
		//"Improve your selfesteem treating others as inferior"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("L'ho letto, ma mi chiedo perché poi tutti mi considerassero arrogante.", 435);
		//"I read it, but I wonder why then everyone considered me arrogant"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook24(IHotspot hotspot)
	{
		// How to intitiane carnivores plants to veganism
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Convertire al veganismo le piante carnivore\"", 436);
		//"How to take vegan plant carnivoores"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Mi chiedo se in questo modo non diventino piante cannibali...", 437);
		//"I wonder if this way they don't turn into cannibal plants"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook21(IHotspot hotspot)
	{
		// Practical guide to bribing officials
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Guida pratica alla corruzione di pubblico ufficiale\"", 438);
		//"Practical guide to bribing public official"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Utilissimo! E le spese sono detraibili dalle imposte!", 439);
		//"Very practical! And all related expenses are tax deductible!"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}
	#endregion

	#region Rat

	IEnumerator OnLookAtPropRat(IProp prop)
	{
		yield return Globals.LookAtRat();
		yield return E.Break;
	}

	IEnumerator OnUseInvPropRat(IProp prop, IInventory item)
	{
		yield return Globals.InvOnRat();
		yield return E.Break;
	}
	#endregion

	#region Books Interaction
	IEnumerator OnInteractHotspotBook1(IHotspot hotspot)
	{
		// Steal Their Breath
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook2(IHotspot hotspot)
	{
		// Grow Gigantic Turnips
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook3(IHotspot hotspot)
	{
		// How To Suspend Gravity
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook4(IHotspot hotspot)
	{
		// secrets of seduction
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook5(IHotspot hotspot)
	{
		// labyrinth of the mind
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook6(IHotspot hotspot)
	{
		// incredibe world of stickers
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook7(IHotspot hotspot)
	{
		// simpleton's guide to gravity
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook8(IHotspot hotspot)
	{
		// how to transform bad habits in vices
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook9(IHotspot hotspot)
	{
		// clairvoyance for gamblers
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook10(IHotspot hotspot)
	{
		// firm up at home
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook11(IHotspot hotspot)
	{
		// Why Thinking is Useless
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook12(IHotspot hotspot)
	{
		// Double your speed reading
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook13(IHotspot hotspot)
	{
		// Beuty and wellness: removing wrarts, blots...
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook14(IHotspot hotspot)
	{
		// lucrative indoor trading
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook15(IHotspot hotspot)
	{
		// the art of juggling: from apprentice to professional
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook16(IHotspot hotspot)
	{
		// exploring fauna in uncleaned armpits
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook17(IHotspot hotspot)
	{
		// why bother using deodorant
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook18(IHotspot hotspot)
	{
		// finish reading what you start
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook19(IHotspot hotspot)
	{
		// how to build your own time machine
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook20(IHotspot hotspot)
	{
		// logic for the ignorant: argue without resorting to your hands
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook21(IHotspot hotspot)
	{
		// practical guide to bribing officials
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook22(IHotspot hotspot)
	{
		// how to be an autocrat
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook23(IHotspot hotspot)
	{
		// raise you self-esteem by treating other as inferior
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook24(IHotspot hotspot)
	{
		// how to introduce carnivores plants to veganism
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}
	#endregion

	IEnumerator OnLookAtHotspotBookcase(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("La biblioteca della nonna: un vero e proprio oceano di cultura!", 440);
		// "Grandma's library: a real ocean of culture!"
		yield return E.Break;
	}

	IEnumerator OnInteractPropDeadFlies(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			// The dead flies are taken as the Flies item with the low use animation.
			yield return C.Player.Grab(Prop("DeadFlies"), I.Flies, "UseLo");
		}

		yield return E.Break;
	}

	#region Props

	IEnumerator OnLookAtPropFlies(IProp prop)
	{
		yield return C.Will.Say("Il nonno dorme da parecchio.", 441);
		// "Grandpa's slept for a while"
		yield return C.Will.Say("Abbastanza perché le mosche lo credano morto, immagino.", 442);
		// "That he is taken for dead by flies, I guess"
		yield return E.Break;
	}

	IEnumerator OnLookAtPropHorn(IProp prop)
	{
		yield return C.FaceClicked();
		// first look
		if (Prop("Horn").LookCount == 0)
		{
			yield return C.Will.Say("È il possente corno di Phallar.", 443);
			yield return C.Will.Say("Il suo suono è assordante. Il nonno era capocaccia e lo usava per svegliare all'alba tutti i cacciatori della valle.", 444);
			yield return C.Will.Say("Un giorno ne trarrò note possenti come quelle suonate dal nonno...", 445);
			yield return C.Grandma.Say("Quando ti crescerà qualche pelo sul petto...", 15);
			yield return C.Grandma.Say("o un altro paio di polmoni!", 16);
			yield return C.Player.FaceAway(false);
		}
		// subsequent looks
		else
		{
			// LookCount is zero only on the first look. After that the remainder by 3 cycles
			// through the three lines in turn, and the cycle repeats every three looks.
			switch (Prop("Horn").LookCount % 3)
			{
				case 0:
					yield return C.Will.Say("Il possente corno di Phallar, che solo i veri eroi possono suonare!", 446);
					break;
				case 1:
					yield return C.Will.Say("Il nonno non me lo lascia toccare, dice che non sono pronto...", 447);
					yield return C.Grandma.Say("E non ha tutti i torti.", 17);
					break;
				case 2:
					yield return C.Will.Say("Se solo potessi richiamare il tuono con questo oggetto, tutti mi rispetterebbero!", 448);
					yield return C.Grandma.Say("Continua a sognare...", 18);
					break;
			}
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropHorn(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.FaceClicked();
			// The first pick-up attempt gives the height explanation. Every later attempt gets the
			// short hint instead.
			if (E.FirstOccurrence("pickupHorn"))
			{
				yield return C.Will.Say("Il nonno l'ha appeso molto in alto.", 449);
				// "Grandpa hung it really high"
				yield return C.Player.FourthWallDown();
				yield return C.Will.Say("Intenzionalmente fuori dalla mia portata.", 450);
				// "Intentionally out of my reach"
				yield return C.Player.Face(Prop("Horn"), false);
			}
			else
			{
				yield return C.Will.Say("Se solo riuscissi a farlo cadere...", 451);
				// "If I could only make it fall..."
			}
		}

		yield return E.Break;
	}

	IEnumerator OnLookAtPropTrophy(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("La coppa interdimensionale di hockey su sci!", 452);
		// "The interdimensional prize for skybbing (hockey on skies)"
		yield return C.Will.Say("...ancora sporca di sangue.", 453);
		yield return E.Break;
	}

	IEnumerator OnInteractPropTrophy(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.PlayAnimation("UseHi");
			yield return C.Grandpa.Say("...Ronf... Eh?! ...Gulp!", 2);
			yield return C.Grandpa.Say("Non toccare sai!", 3);
			yield return C.Grandpa.Say("...Ronf...", 4);
			yield return C.Will.Say("Ci tiene molto.", 454);
			// "He must be really attached to it"
		}

		yield return E.Break;
	}

	IEnumerator OnUseInvPropFlies(IProp prop, IInventory item)
	{

		// Mothballs on the flies only give a hint. They take effect only when used on Grandpa.
		if (I.Mothballs.Active)
		{
			yield return C.Will.Say("Potrebbe funzionare ma devo piazzare la canfora dove possa dar loro fastidio.", 455);
			// "It could work but I have to place the camphor where they can be bothered by it"
		}

		yield return E.Break;
	}

	IEnumerator OnLookAtPropFire(IProp prop)
	{
		yield return C.FaceClicked();
		// The description depends on the pencil flag, so the burned pencil is mentioned only until
		// the lead has been taken.
		if (!Globals.Flagged("pencilInFire"))
		{
			yield return C.Will.Say("Un allegro fuocherello scoppiettante.", 456);		// "A merry little crackling fire."
			yield return E.WaitSkip();
			yield return C.Grandma.Say("Prorio quel che ci voleva in questa torrida giornata estiva!", 19);
			// "Just what was needed on this torrid summer day!"
			yield return C.Will.Say("Ehm...", 457);	// "Um..."
		}
		else
		{
			yield return C.Will.Say("Pare che la matita sia completamente bruciata. Ne è rimasta solo la mina.", 458);
			// "It seems the pencil completely burned. Only the lead remains"
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropFire(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();

			// FirstOccurrence both tests and counts the touch. The later branches read that same
			// counter, so the first, second and third touches each get their own burn scene.
			if (E.FirstOccurrence("CounterFireTouched"))
			{
				yield return C.Player.PlayAnimation("Use");	// burn hand animation
				yield return C.Will.Say("Ahio! Mi sono scottato le dita!!!", 459);		// "Ouch! I burned my fingers!!!"

				// The pre-increment stores the new finger count before it is sent. Both the stat
				// and the dependent achievement see the updated value, e.g. 0 becomes 1 on the
				// first burn.
				Globals.SetStat("S_FINGERS", ++Globals.cFingers, true);
				Globals.SetStatDependentAchievement("S_FINGERS", Globals.cFingers);
				Globals.SetAchievementHighlander();
			}
			else if (E.GetOccurrenceCount("CounterFireTouched") == 2)
			{
				yield return C.Will.Say("Beh, adesso dovrebbe essersi raffreddato...", 460);

				yield return C.Player.PlayAnimation("Use");	// burn hand animation
				yield return C.Will.Say("Ahio! Maledizione!", 461);		// "Ouch! Damn it!"

				Globals.SetStat("S_FINGERS", ++Globals.cFingers, true);
				Globals.SetStatDependentAchievement("S_FINGERS", Globals.cFingers);
				Globals.SetAchievementHighlander();
			}
			else if (E.GetOccurrenceCount("CounterFireTouched") == 3)
			{
				yield return C.Will.Say("Solo un fesso rifarebbe lo stesso errore!", 462);
				// "Only a fool would make the same mistake!"
				yield return E.WaitSkip(1.5f);

				yield return C.Player.PlayAnimation("Use");	// burn hand animation
				yield return C.Will.Say("Ahio!!! Ma allora?!", 463);
				// "Ouch!!! But then?!"

				Globals.SetAchievement("A_DMG_RECIDIVIST", true);
				// The recidivist achievement is granted only on the third burn. The finger stat is
				// still raised here like in the two earlier burns.
				Globals.SetStat("S_FINGERS", ++Globals.cFingers, true);
				Globals.SetStatDependentAchievement("S_FINGERS", Globals.cFingers);
				Globals.SetAchievementHighlander();
			}
			else
			{
				yield return C.Player.FaceDown(false);
				yield return C.Will.Say("Di' la verità, non sei qui per giocare...", 464);	// "I don' think you are here to play..."
			}

		}

		yield return E.Break;
	}

	IEnumerator OnLookAtPropCoffeeTable(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Credo che il falegname lo abbia realizzato dal coperchio di una botte vuota.", 465);
		// "I presume the carpenter built it from a top of an empty barrel."
		yield return E.Break;
	}
	#endregion

	#region Hotspots
	IEnumerator OnLookAtHotspotSkataPicture(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Un bassorilievo in peltro del prode Skatafurjor", 466);
		// "A low-relief in pewter of valorous Skatafurjor"
		yield return C.Will.Say("che partì in missione verso la terra dei troll per non fare più ritorno.", 467);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook25(IHotspot hotspot)
	{
		// fustigazione, gogna e patibolo
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Fustigazione, gogna e patibolo - I fondamenti della società moderna\"", 468);
		//"Whipping, pillory and gallows - The foundations of modern society"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Eh, ne abbiamo fatti di progressi!", 469);
		//"Man, we made some(really?) progress!"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook25(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook26(IHotspot hotspot)
	{
		// official manual of hockey on skies
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Regolamento tecnico dell'hockey su sci\"", 470);
		//"Technical manual of hockey on skies"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("C'è una sola regola: non ci sono regole!", 471);
		//"There'\ only one rule: there is no rules at all!"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook26(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook27(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook27(IHotspot hotspot)
	{
		// ninja gymnastics for the elderly
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Ginnastica ninja per la terza età\"", 472);
		//"Ninja gymnastics for the third age"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Gli esercizi proposti sono fuori portata: facendoli mi sono stirato i polpacci e slogato una spalla!", 473);
		//"The exercises proposed are out of reach: doing them i stretched my calves and dislocated my shoulder
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook28(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook28(IHotspot hotspot)
	{
		// etiquette at trattoria
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Il bon ton in osteria - Come conservare la dignità da ubriachi\"", 474);
		//"Etiquette ad trattoria: how to conserve drunk dignity"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Credo che il nonno dovrebbe rileggerlo...", 475);
		//"i guess that grandpa should reread it"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook29(IHotspot hotspot)
	{
		// why the earth can't be round
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Perché la Terra non può essere tonda: disamina scientifica\"", 476);
		//"Why the Earth can'\t be reound: scientific examination"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Come se ci fosse bisogno di dimostrarlo!", 477);
		//"As if there would be need to show it!"
		yield return C.Will.Say("Pff!", 478);
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook29(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook30(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook30(IHotspot hotspot)
	{
		// who moves first moves twice
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Chi picchia per primo picchia due volte\"", 479);
		//"Who hits first hits twice"
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("...e conserva anche i denti immagino.", 480);
		//"And preserve his teeth, i guess"
		yield return C.Will.Say("L'autore ha uno concetto tutto suo di difesa personale.", 481);
		//"The author has his own very personal take about personal defense"
		yield return C.Player.FourthWallUp();

		Globals.UpdateBookCount(R.Current, hotspot);

		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotChest(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Meglio non sapere cosa c'è dentro...", 482);
		// "Better not knowing whats in it"
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotWindow(IHotspot hotspot)
	{
		// windows
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("Da qui si domina la valle.", 483);
		// "From here you can see the whole valley"
		yield return C.Grandma.Say("Ma quale valle, che siamo in pianura?", 20);
		// "What valley are we in? We are in the plains"
		yield return C.Will.Say("ehm...", 484);
		yield return E.Break;
	}
	#endregion

	#region Characters
	IEnumerator OnLookAtCharacterGrandpa(ICharacter character)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Il nonno è impegnato nell'abituale pennichella postprandiale.", 485);
		// "Grandpa is completing his habitual afternoon nap."
		yield return E.Break;
	}
	#endregion

	#region Chest
	IEnumerator OnInteractHotspotChest(IHotspot hotspot)
	{
		// Open and close share one reaction, and so do pull and push. Other verbs end with no
		// reaction here.
		if (E.VerbIsOpen || E.VerbIsClose)
		{
			yield return C.FaceClicked();
			//player "No thanks, it would not be the first chest with teeth I see. Plus if I understand the type of guy you are, not yours either. 
			yield return C.Will.Say("No grazie, non sarebbe il primo scrigno coi denti che vedo.", 710);
			yield return C.Player.FourthWallDown();
			yield return C.Will.Say("E se ho capito che tipo sei, neanche tu!", 711);
			yield return C.Player.FourthWallUp();
		}
		else if (E.VerbIsPull || E.VerbIsPush)
		{
			// "It is heavy."
			yield return C.Will.Say("Deve essere pesantissimo.", 712);
			// "Too bad it is not made of wood of Solid Pear tree. It would have been useful if it could walk by itself."
			yield return C.Will.Say("Peccato non sia in legno di Pero Sapiente, avrebbe fatto comodo camminasse da solo!", 713);
		}
		yield return E.Break;
	}

	#endregion

	#region Room Ambience

	IEnumerator OnExitRoom(IRoom oldRoom, IRoom newRoom)
	{
		// Snoring and the fire ambience are stopped here so they do not carry over into the next
		// room.
		SystemAudio.Stop("Snoring", 0);
		SystemAudio.StopAmbientSound(0.4f);
		yield return E.Break;
	}

	void SnoringStart()
	{
		// The IsPlaying check keeps the snoring from being started twice on top of itself. While
		// blocked, the snoring stays silent until SnoringAllow is called.
		if (!SystemAudio.IsPlaying("Snoring") && !snoringBlocked)
		{
			SystemAudio.Play("Snoring");
		}
	}

	void SnoringStop()
	{
		SystemAudio.Stop("Snoring", 0);
	}

	/// <summary>
	/// This block affects only SnoringStart. Snoring already playing keeps going until SnoringStop
	/// or the room exit stops it.
	/// </summary>
	public void SnoringBlock()
	{
		snoringBlocked = true;
	}

	public void SnoringAllow()
	{
		snoringBlocked = false;
	}

	#endregion
}
