/*
 * Drives the kitchen's scripted reactions: each coroutine handler answers one verb on a hotspot,
 * prop, character or inventory use, and ends by yielding E.Break. Update arms the catYawning flag
 * by random chance, and two animation keyframe callbacks use that flag to switch the cat into its
 * yawn clip and back. The archway handlers move the player to neighbouring rooms, and OnEnterRoom
 * places the player at the archway matching R.Previous. Quest steps link several handlers: the
 * basket gives the chain only after the IronTshirt2 option of D.GrandmaKitchen has been used, and
 * giving the chain to Grandma turns that option off and trades the chain for the Tshirt. Room
 * audio starts after the entry fade, and the purr loop stops on exit.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;
using UnityEngine;

/// <summary>
/// Keeps only one field of its own; the handlers read quest progress from Globals flags, dialog
/// option use, inventory and prop state.
/// </summary>
public class RoomKitchen : RoomScript<RoomKitchen>
{
	/// <summary>
	/// Update sets this and CatStartYawn clears it, so one successful roll gives at most one yawn,
	/// and that yawn starts only when the cat animation next fires its YawnStart keyframe.
	/// </summary>
	bool catYawning;
	void Update()
	{
		// With int arguments Random.Range excludes the upper bound, so it returns 1 to 9999 and
		// only the five values 9995 to 9999 pass: about 1 in 2000 per frame while no yawn is
		// pending. The roll happens once per frame, so yawns come more often at higher frame
		// rates.
		if(!catYawning && Random.Range(1, 10000) >= 9995)
		{
			// This only records a request; the clip does not change until CatStartYawn runs at the
			// keyframe.
			catYawning = true;
		}
	}

	void CatStartYawn() // Called at YawnStart keyframe of Cat animation.
	{
		// With no pending request the keyframe does nothing and the normal loop carries on.
		if(catYawning)
		{
			Prop("Cat").Animation = "CatYawn";
			// Clearing the flag here lets Update roll again while the yawn plays; a new request
			// still waits for a later YawnStart keyframe.
			catYawning = false;
		}
	}

	void CatStopYawn() // Called at YawnStop keyframe of Cat animation.
	{
		// Sets the base clip whatever the current state, with no check of catYawning.
		Prop("Cat").Animation = "Cat";
	}

	IEnumerator OnInteractHotspotLivingRoomArchway(IHotspot hotspot)
	{
		if(E.VerbIsWalkTo)
		{
			// AllowTeleport comes before the walk, in this handler and in the entrance handler
			// alike; the room changes only after the walk to the clicked point has finished.
			Globals.AllowTeleport();
			yield return C.WalkToClicked();
			// Only reached for the walk-to verb; any other verb falls straight through to E.Break.
			C.Player.Room = R.LivingRoom;
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotEntranceArchway(IHotspot hotspot)
	{
		if(E.VerbIsWalkTo)
		{
			Globals.AllowTeleport();
			yield return C.WalkToClicked();
			C.Player.Room = R.Entrance;
		}
		yield return E.Break;
	}

	void OnEnterRoom()
	{
		// The player appears at the walk-to point of the archway they came through; entering from
		// any other room leaves the position unchanged.
		if(R.Previous == R.LivingRoom)
		{
			C.Player.SetPosition(Hotspot("LivingRoomArchway").WalkToPoint);
		}
		else if(R.Previous == R.Entrance)
		{
			C.Player.SetPosition(Hotspot("EntranceArchway").WalkToPoint);
		}
		// Runs on every entry, whichever branch was taken.
		C.Player.FaceDown(false);
	}

	IEnumerator OnLookAtPropIron(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Mi serve la mia maglietta heavy metal.", 313);

		// Branches on whether the Tshirt option of D.GrandmaLivingRoomTshirt has been used: before
		// that, Will's remark points at Grandma not ironing; after it, at the generator.
		if(!D.GrandmaLivingRoomTshirt.GetOptionUsed("Tshirt"))
		{
			yield return C.Will.Say("Strano che la nonna non stia stirando.", 314);
			yield return C.Will.Say("Sarò in ritardo per la serata.", 315);
		}
		else
		{
			yield return C.Will.Say("Devo trovare il modo di sistemare il generatore", 316);
			yield return C.Will.Say("o sarò in ritardo per la serata.", 317);
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtPropBasket(IProp prop)
	{
		yield return C.FaceClicked();
		// Checks EverCollected rather than current possession, so this test does not depend on
		// whether the chain is still held.
		if(!I.Chain.EverCollected)
		{
			// The chain is handed out only once the IronTshirt2 option has been used; until then
			// the basket gets a generic remark.
			if (D.GrandmaKitchen.GetOptionUsed("IronTshirt2"))
			{
				yield return C.WalkToClicked();
				yield return C.FaceClicked();
				yield return C.Will.Say("Ah, ecco la mia maglietta!", 318);
				yield return C.Player.PlayAnimation("Use");
				yield return C.Will.Say("Prima che la indossi deve essere stirata.", 319);
				// Added only after the awaited speech and Use animation have finished.
				I.Chain.Add();
			}
			else
			{
				yield return C.Will.Say("Che casino!", 320);
			}
		}
		else
		{
			yield return C.Will.Say("Non ho bisogno di nient'altro che stia lì dentro.", 321);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropSpoon(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			// Grab receives the prop and the animation to play; the pickup props in this room
			// differ only in these two arguments.
			yield return C.Player.Grab(Prop("Spoon"), "UseHi");
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropPot(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.Player.Grab(Prop("Pot"), "Use");
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropEnergyBar(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			// The checks run in order: a bar already held, then either hamster flag, then the
			// pickup. With a bar in inventory the hamster flags are never read.
			if(C.Player.HasInventory(I.EnergyBar))
			{
				yield return C.Will.Say("Una basta e avanza.", 323);
			}
			else if(Globals.Flagged("hamsterHungry") || Globals.Flagged("hamsterRunning"))
			{
				yield return C.Will.Say("No grazie, sono già morto di fame abbastanza per oggi!", 754);
			}
			else
			{
				yield return C.WalkToClicked();
				yield return C.FaceClicked();
				yield return C.Will.Say("Mi serviranno delle energie per stasera! Ne prenderò una.", 322);
				yield return C.Player.PlayAnimation("UseHi");
				// Nothing here hides or disables the prop, so the same path can run again once the
				// bar has left the inventory and both hamster flags are unset.
				C.Player.AddInventory(I.EnergyBar);
			}
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtPropEnergyBar(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Ci sono un sacco di barrette ipocaloriche in questa scatola.", 324);

		// FirstLook limits the three extra lines to the first look at this prop; later looks give
		// only the opening line.
		if(Prop("EnergyBar").FirstLook)
		{
			yield return C.Will.Say("La pubblicità millanta che siano a contenuto calorico NEGATIVO.", 325);
			yield return C.Will.Say("Il babbo ne ha comprate a centinaia per dimagrire.", 326);
			yield return C.Will.Say("Peccato che l'unico peso che abbia perso sia stato dal portafoglio.", 327);
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvPropLiquor(IProp prop, IInventory item)
	{
		// Tests which cup or pot is Active, and does not read the item parameter.
		if (I.CupEmpty.Active)
		{
			// An empty cup is filled only when anvilPushed is set and usedOliveLiquorOnAnvil is
			// not; otherwise Will answers with one of two refusals.
			if (Globals.Flagged("anvilPushed"))
			{
				if (!Globals.Flagged("usedOliveLiquorOnAnvil"))
				{
					yield return C.WalkToClicked();
					yield return C.FaceClicked();
					// The Use animation runs in the background, so the pour sound can start at its
					// Action trigger rather than when the animation ends.
					C.Player.PlayAnimationBG("Use", false);
					yield return C.Player.WaitForAnimTrigger("Action");
					SystemAudio.Play("LiquorFlow");
					yield return E.WaitSkip(1.5f);
					// The cup swap happens only after the trigger and the 1.5 second wait; Remove
					// runs before Add.
					I.CupEmpty.Remove();
					I.CupFullLiquor.Add();
					yield return C.Will.Say("Non berrò mai questa robaccia ma potrebbe essere un buon lubrificante.", 328);
				}
				else
				{
					yield return C.Will.Say("Non credo di dovermi ungere ulteriormente.", 329);
				}
			}
			else
			{
				yield return C.Will.Say("No, grazie! È la bevanda più unta e oleosa che abbia mai dovuto assaggiare!", 330);
			}
		}
		else if (I.CupFullFeedA.Active || I.CupFullFeedE.Active || I.CupFullFeedL.Active || I.CupFullLiquor.Active)
		{
			// Reached with any of the four filled cups active; all of them get the same line.
			yield return C.FaceClicked();
			yield return C.Will.Say("La tazza è già piena.", 331);
		}
		else if(I.Pot.Active)
		{
			// When neither an empty cup, a filled cup nor the pot is active, the handler says
			// nothing.
			yield return C.FaceClicked();
			yield return C.Will.Say("Non ne voglio così tanto!", 332);
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtPropLiquor(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Il liquore del nonno.", 333);
		yield return C.Will.Say("Pare che l'ingrediente base sia un bisunto liquame nero estratto dalle viscere della terra...", 334);
		yield return E.Break;
	}

	IEnumerator OnInteractCharacterGrandma(ICharacter character)
	{
		if(E.VerbIsTalkTo)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Will.Say("Ehm...", 335);
			// Waits for Grandma's current animation to fire CanTalk before switching her idle and
			// starting the dialog.
			yield return C.Grandma.WaitForAnimTrigger("CanTalk");
			C.Grandma.AnimIdle = "IronTalkWait";
			yield return C.Will.Say("Hey, nonna!", 336);
			// Start is not awaited, so this coroutine reaches E.Break while the dialog runs.
			D.GrandmaKitchen.Start();
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvCharacterGrandma(ICharacter character, IInventory item)
	{
		// Needs both the give verb and the active chain; any other item or verb gets no reaction.
		if (I.Chain.Active && E.VerbIsGive)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Nonna?", 337);
			yield return C.Grandma.WaitForAnimTrigger("CanTalk");
			C.Grandma.AnimIdle = "IronTalkWait";
			yield return C.Grandma.Say("Si?", 0);
			yield return C.Will.Say("L'ho trovata! Puoi stirarla per favore?", 338);
			yield return C.Grandma.Say("Se questo ti farà levare dai piedi stasera, con piacere!", 1);
			yield return C.Player.WalkTo(Point("GranmaGiveTShirt"));
			yield return C.Player.FaceRight(false);
			// The handover is a chain of triggers. Will's background GiveTshirt animation reaches
			// its trigger, then Grandma's IronWillTS starts and fires TakeTshirt, then Will's
			// animation stops. Her GiveTshirt trigger then cues Will's Use animation, and only
			// after that is her animation stopped.
			C.Player.PlayAnimationBG("GiveTshirt");
			yield return C.Player.WaitForAnimTrigger("GiveTshirt");
			C.Grandma.PlayAnimationBG("IronWillTS");
			yield return C.Grandma.WaitForAnimTrigger("TakeTshirt");
			C.Player.StopAnimation();
			yield return C.Grandma.WaitForAnimTrigger("GiveTshirt");
			yield return C.Player.PlayAnimation("Use");
			C.Grandma.StopAnimation();
			yield return C.Grandma.Say("Ecco qua! La tua benedetta maglietta.", 2);
			// Turns IronTshirt2 off for good, in the same dialog whose use of that option unlocks
			// the chain in the basket.
			D.GrandmaKitchen.OptionOffForever("IronTshirt2");
			yield return C.Will.Say("Yay!!!", 339);
			yield return C.Grandma.Say("Non sbrodolarti con il succo di frutta come l'ultima volta, se no mi tocca scrostare la ruggine...", 3);
			yield return C.Grandma.Say("DI NUOVO!", 4);
			yield return C.Will.Say("Grazie nonna! Starò attento, lo prometto!", 340);
			// Puts back the ironing idle, replacing the talk-wait idle set at the start of this
			// handler.
			C.Grandma.AnimIdle = "IronIdle";
			// The inventory trade comes last, after the whole scene has played.
			I.Chain.Remove();
			I.Tshirt.Add();
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropRat(IProp prop)
	{
		// Rat handling is a shared Globals coroutine that this handler awaits; the same applies to
		// using items on the rat and looking at it.
		yield return Globals.InteractWithRat();
		yield return E.Break;
	}

	IEnumerator OnUseInvPropRat(IProp prop, IInventory item)
	{
		yield return Globals.InvOnRat();
		yield return E.Break;
	}

	IEnumerator OnInteractPropSalami(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.Player.Grab(Prop("Salami"), "UseHi");
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropBread(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.Player.Grab(Prop("Bread"), "Use");
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropCheese(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.Player.Grab(Prop("Cheese"), "Use");
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropBeans(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.Player.Grab(Prop("Beans"), "Use");
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropBellows(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.Player.Grab(Prop("Bellows"), "UseLo");
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtPropBeans(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("È un barattolo di fagioli ormai fossili.", 341);
		yield return E.Break;
	}

	IEnumerator OnLookAtPropCheese(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Formaggio.", 342);
		yield return C.Will.Say("...o almeno una volta lo era.", 343);
		yield return E.Break;
	}

	IEnumerator OnLookAtPropRat(IProp prop)
	{
		yield return Globals.LookAtRat();
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBroom(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Dovrebbe servire a spazzare i pavimenti, ma la nonna la usa come corpo contundente.", 344);
		yield return E.Break;
	}

	IEnumerator OnLookAtPropSalami(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Salame vegano troll, potrebbe contenere tracce di carne umana.", 345);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotEntranceArchway(IHotspot hotspot)
	{
		yield return C.Will.Say("Mmmh...", 346);
		yield return E.Break;
	}

	IEnumerator OnLookAtPropBread(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Questo pane raffermo offre un'ottima resistenza allo sforzo di compressione, il che lo rende ideale come laterizio.", 347);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotKitchenware(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Il servizio buono è stato decimato tempo fa mentre apparecchiavo la tavola.", 348);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook2(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Patate tutto l'anno - Come sopravvivere alle carestie\"", 349);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Questo libro ci ha salvato la vita... più volte.", 350);
		yield return C.Player.FourthWallUp();
		// Each of the four book looks ends by passing the current room and the hotspot to
		// Globals.UpdateBookCount, after the fourth-wall lines have closed.
		Globals.UpdateBookCount(R.Current, hotspot);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook3(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"La dieta gassosa\"", 351);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Prevede uno stretto regime alimentare esclusivamente a base di...", 352);
		// A half-second pause splits the sentence before its last word.
		yield return E.WaitSkip(0.5f);
		yield return C.Will.Say("aria.", 353);
		yield return C.Player.FourthWallUp();
		Globals.UpdateBookCount(R.Current, hotspot);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook1(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Cucina creativa - Rendere edibile l'immangiabile\"", 354);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Credo che la nonna lo applichi alla lettera, ma al contrario.", 355);
		yield return C.Player.FourthWallUp();
		Globals.UpdateBookCount(R.Current, hotspot);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotBook4(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("\"Cucina troll - Ricette tipiche\"", 356);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Un numero non trascurabile di esse prevede l'essere umano come ingrediente base.", 357);
		yield return C.Player.FourthWallUp();
		Globals.UpdateBookCount(R.Current, hotspot);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotGarlic(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Aglio: l'ingrediente base di ogni colazione che si rispetti.", 358);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotChili(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Credo che questa varietà di peperoncino venga impiegata per lo spray della polizia.", 359);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotGarlic(IHotspot hotspot)
	{
		if (E.VerbIsPickUp || E.VerbIsUse)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("No, ho l'alito ancora fresco.", 360);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotKnives(IHotspot hotspot)
	{
		if (E.VerbIsPickUp || E.VerbIsUse)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.PlayAnimation("Use");
			yield return C.Will.Say("Ahio! Ma... tagliano!", 361);
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotLivingRoomArchway(IHotspot hotspot)
	{
		// If Grandma is anywhere but the kitchen, Will remarks on seeing the grandparents;
		// otherwise E.LookFallback runs instead.
		if(C.Grandma.Room != R.Kitchen)
		{
			yield return C.Will.Say("Ah, vedo i nonni là.", 362);
		}
		else
		{
			yield return E.LookFallback();
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotTub(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("La tinozza in cui la nonna tentava di affog...", 363);
		yield return C.Will.Say("ehm... mi faceva il bagno da piccolo.", 364);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotKnives(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Quei coltelli non hanno la punta arrotondata, la nonna non mi permette di usarli.", 365);
		yield return E.Break;
	}

	IEnumerator OnUseInvPropPot(IProp prop, IInventory item)
	{
		// The three feed cups are refused first; only the hammer or the spoon goes on to strike
		// the pot, and any other item gets silence.
		if (I.CupFullFeedA.Active || I.CupFullFeedE.Active || I.CupFullFeedL.Active)
		{
			yield return C.Will.Say("Questa roba è pericolosa per la salute, meglio non usarla in cucina!", 366);
		}
		else if (I.Hammer.Active || I.Spoon.Active)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.PlayAnimation("Use");
			// The yellow sound marker goes at a point from RandomNeighborCircle around the pot's
			// look-at point, with 20 and 10 passed through unchanged.
			Globals.SetSound(Color.yellow, Globals.RandomNeighborCircle(Prop("Pot").LookAtPoint, 20, 10));
			yield return C.Sound.SayBG("*dong!*", 0); // Imitazione di un suono metallico.
			yield return C.Will.Say("Ghisa purissima.", 367);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotFork(IHotspot hotspot)
	{
		if (E.VerbIsPickUp || E.VerbIsUse)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.PlayAnimation("Use");
			yield return C.Will.Say("Ahio! Punge!", 368);
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotKitchenware(IHotspot hotspot, IInventory item)
	{
		// Refuses for the hammer, or for either slingshot only when SlingshotLoaded is flagged; an
		// unloaded slingshot gets no reaction.
		if(I.Hammer.Active || ((I.Slingshot.Active || I.SlingshotUpgraded.Active) && Globals.Flagged("SlingshotLoaded")))
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Non voglio sterminare le ultime stoviglie superstiti del servizio buono.", 369);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook1(IHotspot hotspot)
	{
		// All four book hotspots share this one Globals coroutine for interaction.
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook2(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook3(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook4(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}

	IEnumerator OnLookAtPropCat(IProp prop)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Will.Say("Questo gatto sembra un soprammobile, non si muove mai da lì.", 370);
		yield return E.Break;
	}

	IEnumerator OnInteractPropCat(IProp prop)
	{
		if (E.VerbIsTalkTo)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			// The grey sound marker sits 28 units above the cat's look-at point and is placed
			// before the cat dialog starts.
			Globals.SetSound(Color.grey, Prop("Cat").LookAtPoint + new Vector2(0,28));
			D.CatKitchen.Start();
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotKnives(IHotspot hotspot, IInventory item)
	{
		// Unlike the other use-item handlers here, this compares the item parameter itself; only
		// the pencil gets a reply.
		if(item == I.Pencil)
		{
			yield return C.Will.Say("No grazie, uso solo temperini!", 687);

			yield return C.Will.Say("Mi sono affettato le dita più di una volta.", 694);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBroom(IHotspot hotspot)
	{
		// Use and pick-up get different replies; every other verb does nothing.
		if(E.VerbIsUse)
		{
			yield return C.Will.Say("Non ho mai ramazzato una stanza in vita mia, non voglio cominciare ora.", 701);
		}
		else if(E.VerbIsPickUp)
		{
			yield return C.Will.Say("Già provato, non vola.", 702);

			yield return C.Will.Say("L'ho scoperto con gli incisivi superiori.", 703);
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotApron(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("È il grembiule delle grandi occasioni del nonno.", 714);

		yield return C.Will.Say("Lo usa per le grigliate con gli amici e quando si sveglia col pallino della cucina.", 715);

		yield return C.Will.Say("Sul davanti, a grandi lettere, la nonna ha ricamato il numero del centro antiveleni...", 716);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotApron(IHotspot hotspot)
	{
		// Faces the apron for every verb, though only pick-up leads to speech.
		yield return C.FaceClicked();
		if (E.VerbIsPickUp)
		{
			yield return C.Will.Say("No, per carità! È un cimelio del nonno!", 717);
			yield return C.Will.Say("E ho già visto le ustioni provocate dalle sostanze che ci sono appiccicate sopra...", 718);
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotSmallVat(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Da piccolo mi mettevo sempre questo secchio in testa e fingevo fosse l'elmo di un cavaliere.", 719);

		yield return C.Will.Say("Quante volte non ho pensato di svuotarlo, prima...", 720);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotVat(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("La tinozza di legno con cui la nonna porta fuori i panni a stendere.", 721);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("E nella quale mescola gli ingredienti della minestra...", 722);
		yield return C.Player.FourthWallUp();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotSmallVat(IHotspot hotspot)
	{
		yield return C.Will.Say("Non ho tempo di giocare al cavaliere ora!", 723);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotTub(IHotspot hotspot)
	{
		// Pick-up, pull and push share one refusal here; the vat handler below answers the same
		// verbs without turning to face the hotspot first.
		if (E.VerbIsPickUp || E.VerbIsPull || E.VerbIsPush )
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("È in pietra grezza, vuoi vedere le mie vertebre schizzare per tutta la stanza?", 724);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotVat(IHotspot hotspot)
	{
		if (E.VerbIsPickUp || E.VerbIsPull || E.VerbIsPush )
		{
			yield return C.Will.Say("Pare molto pesante, non vorrei sudare troppo.", 725);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotChili(IHotspot hotspot)
	{
		// No verb check, so every interact verb on the chili plays the same burn scene.
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("UseHi");
		yield return C.Will.Say("Uuuh! Brucia, brucia, brucia!!!", 726);
		yield return C.Player.FaceDown(false);
		yield return C.Will.Say("È così piccante che l'ho sentito attraverso le dita!", 727);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotKitchenware(IHotspot hotspot)
	{
		if (E.VerbIsPickUp || E.VerbIsPull || E.VerbIsPush)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Non è ora di apparecchiare la tavola!", 728);
			yield return C.Player.FaceDown(false);
			yield return C.Will.Say("E comunque sono rimasti giusto tre piatti e tre bicchieri. Non rischierei ancora la sorte...", 729);
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtPropPot(IProp prop)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// FirstLook picks the long first description; every later look gets the one-line summary.
		if (Prop("Pot").FirstLook)
		{
			yield return C.Will.Say("Il pentolone in acciaio 18/10 che il nonno ricevette in regalo quando comprò un materasso dal noto venditore ambulante Forgio Carota.", 730);
			yield return C.Will.Say("Fondo alto un centimetro per meglio resistere ai colpi di quello che ci finisce dentro!", 731);
			yield return C.Player.FaceDown(false);
			yield return C.Will.Say("La selvaggina, se abbastanza fresca, è spesso recalcitrante...", 732);
		}
		else
		{
			yield return C.Will.Say("Un massiccio pentolone d'acciaio, con un'interessante storia.", 733);
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtPropSpoon(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Ciao, Mr. Bernoccolo!", 734);
		yield return C.Will.Say("Ora che sei li appeso e la nonna non ti brandisce non fai tanto il gradasso, eh?", 735);
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotFork(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Forchettone di legno.", 736);
		yield return C.Will.Say("Innocuo e dalle punte arrotondate...", 737);
		yield return C.Will.Say("Quante volte ho immaginato fosse un forcone, giocando ai cavalieri con mio cugino Kent in giro per la cucina!", 738);
		yield return E.WaitSkip(0.5f);
		yield return C.Will.Say("Lui però insisteva per brandire il coltello...", 739);
		yield return E.Break;
	}

	IEnumerator OnEnterRoomAfterFade()
	{
		// Music starts only while GeneratorWorking is unset; the purr loop starts on every entry.
		if (!Globals.Flagged("GeneratorWorking"))
		{
			SystemAudio.PlayMusic("RoundDaHouse", 0f);
		}
		SystemAudio.Play("CatPurrBG");
		yield return E.Break;
	}

	IEnumerator OnExitRoom(IRoom oldRoom, IRoom newRoom)
	{
		// Stops the purr loop that OnEnterRoomAfterFade started, so it does not carry on after the
		// player leaves.
		SystemAudio.Stop("CatPurrBG", 0f);
		yield return E.Break;
	}
}
