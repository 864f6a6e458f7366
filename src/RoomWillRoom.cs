/*
 * Scripts a bedroom scene. On entry it places the player, and on the first visit it plays an
 * opening cutscene. The other coroutines answer look, pick-up, open, close, use and use-item verbs
 * on props and hotspots by walking, facing and speaking lines in sequence. Progress lives in
 * inventory state rather than in fields: Mothballs.EverCollected makes the closet search a
 * one-time find, and the TeddyBear and CupEmpty EverCollected values set the order of the
 * under-bed finds and which lines the bed and stool give. The door props are swapped in pairs, the
 * closet's open prop is toggled together with the Clothes hotspot, book verbs hand off to shared
 * Globals helpers, and walking through the open door moves the player to the Entrance room.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

/// <summary>
/// Each method is a private coroutine or callback named after a verb and an object. None is called
/// from inside the class except ChangeBedUnderDescription, so the order in which they run comes
/// from player actions and from the inventory and visit checks inside them.
/// </summary>
public class RoomWillRoom : RoomScript<RoomWillRoom>
{
	/// <summary>
	/// Places the player before the fade. The first visit uses the game-start point and every later
	/// visit uses the point by the entrance, so adding another way into the room means adding
	/// another branch here.
	/// </summary>
	private void OnEnterRoom()
	{
		G.Verbs.Visible = true;
		if (R.Current.FirstTimeVisited)
		{
			C.Player.SetPosition(Point("EnterGameStart"), eFace.None);
		}
		else
		{
			C.Player.SetPosition(Point("EnterFromEntrance"), eFace.None);
		}
	}

	/// <summary>
	/// Runs after the fade. The first visit plays the opening cutscene; any other visit just walks
	/// the player from the entrance point to EnterWalk and turns them to face down.
	/// </summary>
	private IEnumerator OnEnterRoomAfterFade()
	{
		// The music call is made only while the GeneratorWorking flag is unset; once it is set,
		// entering the room makes no music call here.
		if (!Globals.Flagged("GeneratorWorking"))
		{
			SystemAudio.PlayMusic("GettingReadyToGo");
		}		
		
		// FirstTimeVisited is read again here, so this method and OnEnterRoom take the same branch
		// for the same visit.
		if (R.Current.FirstTimeVisited)
		{
			// Every step between StartCutscene and EndCutscene is yielded, so the walk, the pauses
			// and the lines play one after another. The two FaceAway calls with a half-second wait
			// between them are one scripted beat.
			E.StartCutscene(); 
			yield return C.Will.Say("Aaah, un'altra oziosa mattinata è passata...",0);
			yield return C.Player.WalkTo(Point("EnterWalk"));		
			yield return E.WaitSkip(0.5f);
			yield return C.Will.Say("È tempo di prepararsi per questo pomeriggio.",1);
			yield return C.Player.FourthWallDown();
			yield return C.Will.Say("Devo uscire con i miei amici!",2);
			yield return C.Will.Say("Finalmente ha smesso di piovere",3);
			yield return C.Will.Say("e voglio tassativamente indossare la mia maglietta heavy metal!",4);
			yield return C.Player.FourthWallUp();			
			yield return E.WaitSkip(2.0f);
			yield return C.Player.FaceAway();
			yield return E.WaitSkip(0.5f);
			yield return C.Player.FaceAway();
			yield return C.Will.Say("Cavolacci, questa stanza è un macello...",5);
			yield return C.Will.Say("dove diamine l'avrò messa?",6);
			E.EndCutscene();
			// The verbs are set visible and clickable after EndCutscene, so they are usable as
			// soon as the intro ends.
			G.Verbs.Visible = true;
			G.Verbs.Clickable = true;
		}
		else
		{
			yield return C.Player.WalkTo(Point("EnterWalk"));
			yield return C.Player.FaceDown();
		}
		yield return E.Break;
	}
	
	// Interactions ==========================================================
	
	private void ChangeBedUnderDescription()
	{
		// Called from the under-bed look handler while the teddy bear is still uncollected, and
		// from the use-item handler right after the bear is added. From either point on, the
		// hotspot's description is this string, kept exactly as written.
		Hotspot("BedUnder").Description = "&11 cianfrusaglie"; 
	}
	
	// Props
	
	private IEnumerator OnInteractPropSling(IProp prop)
	{
		// Picking up the sling passes the prop, the Slingshot item and the UseLo animation name to
		// Grab; other verbs do nothing here.
		if (E.VerbIsPickUp)
		{
			yield return C.Player.Grab(Prop("Sling"), I.Slingshot, "UseLo");
		}		
		yield return E.Break;
	}
	
	private IEnumerator OnInteractPropSock(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			// Unlike the sling and pencil, the sock grab passes only the prop and the animation
			// name, with no inventory item.
			yield return C.Player.Grab(Prop("Sock"), "UseLo");
		}		
		yield return E.Break;
	}
	
	private IEnumerator OnInteractPropCandle(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			// The candle, like the magnifier, calls Grab with only an animation name, without a
			// prop or item.
			yield return C.Player.Grab("Use");
		}	
		yield return E.Break;
	}
	
	private IEnumerator OnInteractPropPencil(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			// The pencil is grabbed as the PencilNoLead item, which matches the broken lead
			// mentioned in the notebook and pencil look lines.
			yield return C.Player.Grab(Prop("Pencil"), I.PencilNoLead, "Use");
		}		
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtPropSock(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("L'olezzo emanato da questo calzino spaiato permea l'aria della stanza.",7);
		yield return E.Break;
	}
	
	/// <summary>
	/// The closed and open door are separate props. This handler and the DoorOpen handler keep
	/// exactly one of the pair enabled by enabling one and disabling the other in the same Use
	/// callback, so a change to one handler needs the matching change in the other.
	/// </summary>
	private IEnumerator OnInteractPropDoorClosed(IProp prop)
	{
		if (E.VerbIsOpen)		
		{			
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.Use(() =>
			{
				SystemAudio.Play("SfxCreak");
				Prop("DoorOpen").Enable();		
				Prop("DoorClosed").Disable();
			});
			// Only the branch that changes the props yields ConsumeEvent; the close branch just
			// speaks.
			yield return E.ConsumeEvent;
		}
		else if (E.VerbIsClose)
		{
			// Closing an already closed door only turns the player and comments, with no walk.
			yield return C.FaceClicked();
			yield return C.Will.Say("Penso che sia chiusa abbastanza.",8);
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// Closing disables the ClosetOpen prop together with the Clothes hotspot. ClosetClosed is not
	/// enabled or disabled anywhere in this class, unlike the door pair.
	/// </summary>
	private IEnumerator OnInteractPropClosetOpen(IProp prop)
	{
		if (E.VerbIsClose)		
		{		
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.Use(() =>
			{
				SystemAudio.Play("DoorCloseSmall");							
				// Disabling Clothes along with the open prop means the closet search can't be
				// reached while the closet is shut.
				Hotspot("Clothes").Disable();
				Prop("ClosetOpen").Disable();
			});
			yield return E.ConsumeEvent;
		}
		else if (E.VerbIsOpen)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("O riesco a vedere attraverso le cose o è già aperto.",9);
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// Opening enables ClosetOpen and the Clothes hotspot together, which is the reverse of the
	/// ClosetOpen close branch.
	/// </summary>
	private IEnumerator OnInteractPropClosetClosed(IProp prop)
	{
		if (E.VerbIsOpen)		
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.Use(() =>
			{
				SystemAudio.Play("SfxCreak");
				Prop("ClosetOpen").Enable();		
				Hotspot("Clothes").Enable();
			});
			yield return E.ConsumeEvent;
		}
		else if (E.VerbIsClose)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Più chiuso di così?",10);
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// Closing swaps the door props back, open complains, and walk-to leaves the room, so this prop
	/// is also the room's exit.
	/// </summary>
	private IEnumerator OnInteractPropDoorOpen(IProp prop)
	{
		if (E.VerbIsClose)		
		{			
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Player.Use(() =>
			{
				SystemAudio.Play("DoorCloseSmall");
				Prop("DoorClosed").Enable();		
				Prop("DoorOpen").Disable();
			});
			yield return E.ConsumeEvent;
		}
		else if (E.VerbIsOpen)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("O è già aperta, o ho finalmente acquisito la vista a raggi X.",11);
		}
		else if (E.VerbIsWalkTo)
		{
			// AllowTeleport is called before the walk. After walking and facing the door,
			// ChangeRoomBG to Entrance is called without a yield, so the coroutine goes straight
			// on to its final break.
			Globals.AllowTeleport();		
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			C.Player.ChangeRoomBG(R.Entrance);			
		}	
		yield return E.Break;
	}
	
	private IEnumerator OnInteractPropNotebook(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.Player.Grab(Prop("Notebook"), "Use");
		}		
		yield return E.Break;
	}
	
	/// <summary>
	/// The title lines play on every look; the fourth-wall aside and the follow-up play only when
	/// prop.FirstLook is true.
	/// </summary>
	private IEnumerator OnLookAtPropNotebook(IProp prop) 
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Avevo deciso di tenere un diario, casomai ne uscisse un caso letterario.",12);
		yield return C.Will.Say("È un peccato che abbia rotto la mina della matita proprio scrivendo il titolo!",13);
		yield return C.Will.Say("\"Rialzarsi per cadere di nuovo: Le memorie di Will Phail\"",14);
		if (prop.FirstLook)
		{
			yield return C.Will.FourthWallDown();
			yield return C.Will.Say("O forse è meglio \"Cadere per non rialzarsi mai più\"?",15);
			yield return C.Will.FourthWallUp();
			yield return C.Will.Say("OK, ci devo ancora lavorare...",16);
		}
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtPropPencil(IProp prop) 
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("E' tutta impolverata.",17);
		yield return C.Will.Say("La mina è rotta da...",18);
		// The half-second pause splits one sentence across two spoken lines.
		yield return E.WaitSkip(0.5f);
		yield return C.Will.Say("nemmeno lo ricordo!",19);
		yield return E.Break;
	}
	
	// Hotspots
	
	private IEnumerator OnInteractHotspotBed(IHotspot hotspot)
	{
		// Use gets one refusal and pull or push share another; any other verb gets no reply.
		if(E.VerbIsUse)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Non è il momento per dormire!",20);
		}
		else if (E.VerbIsPull || E.VerbIsPush)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Non voglio liberare la creatura che vive là sotto.",21);
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// The closet search is a one-time find keyed on Mothballs.EverCollected. While it is false, a
	/// pick-up walks over, searches, adds one Mothballs and relabels it; after that, any pick-up
	/// only turns away with a refusal line.
	/// </summary>
	private IEnumerator OnInteractHotspotClothes(IHotspot hotspot)
	{
		if (E.VerbIsPickUp)
		{
			if (!I.Mothballs.EverCollected)
			{			
				yield return C.Will.Say("Vediamo se la mia maglietta metal è nell'armadio.",22);
				yield return C.WalkToClicked();
				yield return C.FaceClicked();
				// After reaching the hotspot's walk-to point, the player steps 3 units to the
				// right of it before the search animation; for example, (100,40) becomes (103,40).
				yield return C.Player.WalkTo(hotspot.WalkToPoint + new Vector2(3,0));
				yield return C.Player.PlayAnimation("SearchCloset");
				// The item is added and its description is set before the lines that announce the
				// find are spoken.
				I.Mothballs.Add(1);
				I.Mothballs.Description = "&5 caramelle";
				yield return C.Will.Say("Niente maglietta, ma...",23);
				yield return C.Will.Say("WOW! Ho trovato delle caramelle nella tasca di questo vecchio maglione!",24);
				yield return C.Will.Say("Hanno un odore strano...",25);
			}
			else
			{			
				yield return C.Player.FaceAway();
				yield return C.Will.Say("Niente maglietta nell'armadio, inutile perderci tempo.",26);
			}			
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// When LookCount is 0 an extra line about where the poster came from plays first. Every look
	/// then walks over and speaks one of five rotating comments.
	/// </summary>
	private IEnumerator OnLookAtHotspotPoster(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		
		if (Hotspot("Poster").LookCount == 0) 
		{
			yield return C.Will.Say("Me lo ha regalato mio cugino Kent. In palestra ne hanno tantissimi così.",27);
		}
		
		// The array is rebuilt through SystemText.Localize on every look, whereas the Say calls
		// elsewhere pass their text and number directly.
		string[] posterComments = {
			SystemText.Localize("Il legno intarsiato su cui appoggia il gomito è squisito.", 6),
			SystemText.Localize("Invidio la fierezza con cui brandisce quella spada!", 7),
			SystemText.Localize("L'armatura sembra robusta ma mi pare pittosto esigua... temo per la sua incolumità!", 8),
			SystemText.Localize("Il pittore ha illuminato la scena divinamente!", 9),
			SystemText.Localize("Le sue curve nascondono certamente muscoli d'acciaio! Vorrei avere un corpo virile come il suo...", 10) }; 
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The index is LookCount modulo the array length, so the five comments cycle: LookCount 0
		// picks the first, 4 the last, 5 wraps to the first and 7 gives the third.
		yield return C.Will.Say(posterComments[Hotspot("Poster").LookCount % posterComments.Length]);
		yield return E.Break;
	}
	
	/// <summary>
	/// Pick-up walks over and speaks before grabbing; use speaks in place without walking.
	/// </summary>
	private IEnumerator OnInteractPropPants(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Will.Say("Bleah!",28);
			yield return C.Player.Grab(Prop("Pants"), "UseLo");
		}
		else if (E.VerbIsUse)
		{
			yield return C.Will.Say("Ne ho già un paio addosso.",29);
			yield return C.Will.Say("Solo da una settimana.",30);
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// The first look adds the lines about grandma, with a turn down and back to the clothes. Every
	/// look then ends with the missing-shirt lines and a turn away.
	/// </summary>
	private IEnumerator OnLookAtHotspotClothes(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		if (Hotspot("Clothes").FirstLook) 
		{
			yield return C.Will.Say("Il mio guardaroba è pieno di abiti imbarazzanti.",31);
			yield return C.Will.Say("La nonna ha deciso che mi devo vestire come si deve",32);
			yield return C.Player.FaceDown();
			yield return C.Will.Say("ma io sono un ribelle!",33);
			yield return E.WaitSkip(0.5f);
			yield return C.FaceClicked();
		}
		yield return C.Will.Say("Non mi sembra di vedere la mia maglietta heavy metal tra i vestiti piegati...",34);
		yield return C.Player.FaceAway();
		yield return C.Will.Say("Dove dannazione l'avrò ficcata?",35);
		yield return E.Break;
	}

	private IEnumerator OnLookAtPropSling(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("La mia infallibile fionda.",36);	
		yield return E.Break;	
	}
	
	/// <summary>
	/// The explanation lines play only while the prop's LookCount is below 1, which gates the extra
	/// lines like the FirstLook checks elsewhere.
	/// </summary>
	private IEnumerator OnLookAtPropPants(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Mutande... vintage.",37);
		if (Prop("Pants").LookCount < 1)
		{
			yield return C.Will.Say("Non le metto da un po' perché sono sfilacciate",38);
			yield return C.Will.Say("quindi ho ben pensato di abbandonarle qui.",39);
		}
		yield return E.Break;
	}
	
	private IEnumerator OnInteractPropMagnifier(IProp prop)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.Player.Grab("Use");
		}
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtHotspotBoomerang(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Erano due. Quello che ho tirato anni fa non è ancora tornato indietro, da allora vivo in uno stato di costante apprensione.",40);
		yield return E.Break;
	}
	
	/// <summary>
	/// The text follows progress under the bed. Before the teddy bear is collected, it hints at the
	/// bear and the eyes and relabels the hotspot. After the bear but before the cup, it points at
	/// the cup. Once both are collected, it says eyes are still watching.
	/// </summary>
	private IEnumerator OnLookAtHotspotBedUnder(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (!I.TeddyBear.EverCollected)
		{
			yield return C.Will.Say("C'è un sacco di roba là sotto.",41);
			yield return C.Player.FaceDown();			
			yield return C.Will.Say("Ho l'abitudine di fare ordine in camera con i piedi...",89);
			yield return C.FaceClicked();
			yield return C.Will.Say("Ci sarà anche qualcosa che mi è sfuggito inspiegabilmente di mano mentre lo posavo sul comodino.",90);
			yield return C.Will.Say("Ho paura che il mio orsacchiotto di peluche sia finito laggiù!",42);
			yield return C.Player.FaceDown();
			yield return C.Will.Say("Non ho mai osato recuperarlo! Ci ho provato una volta, ma due occhi malvagi mi spiavano da la sotto!",43);
			
			ChangeBedUnderDescription(); // "&11 cianfrusaglie"	
		}		
		else if (!I.CupEmpty.EverCollected)
		{
			yield return C.Will.Say("Posso vedere la mia tazza per la camomilla.",44);
			yield return C.Will.Say("Sono anni che non posso berne prima di andare a letto.",45);
		}
		else
		{
			yield return C.Will.Say("Mmh... ci sono ancora degli occhi che mi guardano nell'oscurità.",46);
			yield return C.Player.FourthWallDown();
			yield return C.Will.Say("Temo che il problema sia più serio del previsto...",47);
			yield return C.Player.FourthWallUp();
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// The item argument is not read; the branch is chosen by which inventory item is Active. With
	/// the hockey stick, the first success gives the teddy bear and the second gives the cup. With
	/// the spoon or tongs, the player falls short while either is still uncollected. Any other item
	/// gets no reply.
	/// </summary>
	private IEnumerator OnUseInvHotspotBedUnder(IHotspot hotspot, IInventory item)
	{
		if (I.HockeyStick.Active)
		{
			if (!I.TeddyBear.EverCollected)
			{
				yield return C.WalkToClicked();
				yield return C.FaceClicked();
				yield return C.Player.PlayAnimation("RummageHockeyStick");
				// The bear is added right after the rummage animation, before the lines and the
				// UseLo animation that follow.
				I.TeddyBear.Add(1);															
				yield return C.Will.Say("Hey, Coccolino! Ecco dov'eri finito!",48);
				yield return C.Will.Say("Che bello rivedere i tuoi occhi iniettati di sangue!",49);
				yield return E.WaitSkip(0.5f);
				// UseLo starts in the background. The coroutine waits for its Action trigger,
				// holds the pose for one second, resumes, and then waits while the player is
				// animating, so the next line starts only once the animation has finished.
				C.Player.PlayAnimationBG("UseLo");
				yield return C.Player.WaitForAnimTrigger("Action");
				C.Player.PauseAnimation();					
				yield return E.WaitSkip(1.0f);		
				C.Player.ResumeAnimation();		
				yield return E.WaitWhile(() => C.Player.Animating);
				yield return C.Will.Say("Mmmh, non ci sono più occhi malvagi che mi guardano da sotto al letto.",50);
				yield return C.Will.Say("Vuoi vedere che...",51);
				ChangeBedUnderDescription(); // "&11 cianfrusaglie"
			}
			else if (!I.CupEmpty.EverCollected && I.TeddyBear.EverCollected)
			{
				yield return C.WalkToClicked();
				yield return C.FaceClicked();	
				yield return C.Player.PlayAnimation("RummageHockeyStick");
				I.CupEmpty.Add(1);
				yield return C.Will.Say("Hey, la mia tazza per la camomilla!",52);
				yield return C.Will.Say("È finita qui quando avevo cinque anni.",53);
				yield return C.Will.Say("Che ci sia dell'altro la sotto?",54);
			}
			else
			{				
				yield return C.Will.Say("Credo di aver recuperato abbastanza ricordi d'infanzia per oggi.",55);
			}
		}
		else if (I.Spoon.Active || I.Tongs.Active)
		{
			// The spoon and tongs never retrieve anything. They play UseLo and the too-short line
			// while either find remains, and they give the enough-memories line once both are
			// collected.
			if (!I.CupEmpty.EverCollected || !I.TeddyBear.EverCollected)
			{
				yield return C.WalkToClicked();
				yield return C.FaceClicked();	
				yield return C.Player.PlayAnimation("UseLo");		
				yield return C.Will.Say("Accidenti! Non ci arrivo! Mi servirebbe qualcosa di più lungo.",56);
			}
			else
			{				
				yield return C.Will.Say("Credo di aver recuperato abbastanza ricordi d'infanzia per oggi.",57);
			}
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// Pick-up under the bed only refuses; retrieval happens through the use-item handler.
	/// </summary>
	private IEnumerator OnInteractHotspotBedUnder(IHotspot hotspot)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Io là sotto le mani non ce le metto!",58);
		}		
		yield return E.Break;
	}
	
	private IEnumerator OnInteractHotspotBoomerang(IHotspot hotspot)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Fossi matto, sono già abbastanza in ansia per il ritorno del primo!",59);
		}		
		yield return E.Break;
	}

	private IEnumerator OnLookAtPropCandle(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Una candela.",60);
		yield return E.Break;
	}

	private IEnumerator OnLookAtPropMagnifier(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Una potentissima lente di ingrandimento.",61);
		yield return E.Break;
	}

	private IEnumerator OnLookAtHotspotBed(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Disfatto e sudaticcio, ancora intriso degli incubi della notte.",62);
		yield return E.Break;
	}

	private IEnumerator OnLookAtPropStampsBook(IProp prop)
	{
		yield return C.Player.FaceDown();	
		yield return C.Will.Say("La mia collezione di francobolli usati.",63);
		yield return E.Break;
	}

	/// <summary>
	/// Each book look walks over, speaks, and calls Globals.UpdateBookCount with the current room
	/// and this hotspot as its last step. Book1 is the only one that adds the line about something
	/// moving under the bed.
	/// </summary>
	private IEnumerator OnLookAtHotspotBook1(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();						
		yield return C.Will.Say("\"Fiabe e racconti per l'ortopedizzazione psichica del fanciullo\"",64);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Gli adulti credono davvero che un ragazzino possa dare retta a queste stupidaggini?",65);
		yield return E.WaitSkip(0.5f);
		yield return C.Player.FaceRight();
		yield return C.Will.Say("Hey! Qualcosa si è mosso sotto il letto!",66);
		yield return C.Player.FourthWallUp();
		Globals.UpdateBookCount(R.Current, hotspot); 
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtHotspotBook2(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();						
		yield return C.Will.Say("\"Apartments and Accountants\". Meglio noto come A&A",67);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("L'impenetrabile e ostico manuale di un complesso quanto avvincente gioco di ruolo",68);
		yield return C.Will.Say("basato sulla legislazione fiscale in materia di locazione degli immobili.",69);
		yield return C.Player.FourthWallUp();
		Globals.UpdateBookCount(R.Current, hotspot); 
		yield return E.Break;
	}

	private IEnumerator OnLookAtHotspotBook3(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();						
		yield return C.Will.Say("\"Manuale del giuovin vassallo\"",70);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Un testo altamente formativo della mia infanzia basato su saldi princìpi morali",71);
		yield return C.Will.Say("fondantisi sul cieco asservimento al padrone.",72);
		yield return C.Player.FourthWallUp();
		Globals.UpdateBookCount(R.Current, hotspot); 
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtHotspotBook4(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();						
		yield return C.Will.Say("\"Manuale completo dell'amor cortese\"",73);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Non è mica così completo...",74);
		yield return C.Player.FourthWallUp();
		Globals.UpdateBookCount(R.Current, hotspot); 
		yield return E.Break;
	}

	private IEnumerator OnLookAtHotspotBook5(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();						
		yield return C.Will.Say("\"La pietra nera\"",75);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("E' la struggente storia a fumetti in 26 volumi dell'epopea di Pedicurio,",76);
		yield return C.Will.Say("un ignaro ed innocente ragazzo prescelto dal destino per divenire un eroe,",77);
		yield return C.Will.Say("riuscendo a trovare una magica pietra pomice per aiutare il re a sbarazzarsi di un fastidioso callo.",78);
		yield return C.Player.FourthWallUp();
		Globals.UpdateBookCount(R.Current, hotspot); 
		yield return E.Break;
	}

	/// <summary>
	/// Every book's interact handler delegates to Globals.BooksStandardInteraction, so the non-look
	/// verbs behave the same for all six books.
	/// </summary>
	private IEnumerator OnInteractHotspotBook1(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}
	
	private IEnumerator OnInteractHotspotBook2(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}
	
	private IEnumerator OnInteractHotspotBook3(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}
	
	private IEnumerator OnInteractHotspotBook4(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}
	
	private IEnumerator OnInteractHotspotBook5(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}
	
	/// <summary>
	/// Book6 follows the same pattern as the other book looks, ending with UpdateBookCount.
	/// </summary>
	private IEnumerator OnLookAtHotspotBook6(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();						
		yield return C.Will.Say("\"2 + 2 = 5: matematica per negati\"",79);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Non credo che l'autore fosse molto ferrato sull'argomento...",80);
		yield return C.Player.FourthWallUp();
		Globals.UpdateBookCount(R.Current, hotspot); 
		yield return E.Break;
	}
	
	private IEnumerator OnInteractHotspotBook6(IHotspot hotspot)
	{
		yield return Globals.BooksStandardInteraction();
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtHotspotRubberSword(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();						
		yield return C.Will.Say("È la mia spada di lattice anti-infortunio.",81);
		yield return C.Will.Say("La usavo per allenarmi coi miei amici.",82);
		yield return E.WaitSkip(0.5f);
		yield return C.Will.Say("Anche se ora che ci penso le loro spade erano di legno...",83);
		yield return E.Break;
	}

	/// <summary>
	/// Pick-up and use share one reply; other verbs get none.
	/// </summary>
	private IEnumerator OnInteractHotspotRubberSword(IHotspot hotspot)
	{
		if (E.VerbIsPickUp || E.VerbIsUse)
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();						
			yield return C.Will.Say("Da quando mi sono tagliato con questa spada di gomma preferisco non toccarla.",84);
			yield return C.Will.Say("Ma come oggetto decorativo ha un suo perché.",85);
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// The first look tells the long story of the prize, with pauses and turns, and later looks use
	/// one short line. Both paths then finish with the shared lines about the embroidered name.
	/// </summary>
	private IEnumerator OnLookAtPropPennant(IProp prop)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();						
		yield return C.Will.Say("Aaah, il gagliardetto delle mitiche Canaglie Coniglie!",86);
		if(prop.FirstLook)
		{
			yield return C.Will.Say("la squadra di calcio negli stinchi di cui ero riserva.",87);
			yield return C.Player.FourthWallDown();
			yield return C.Will.Say("Il nostro motto era \"L'importante è partecipare!\"",88);
			yield return C.Player.FourthWallUp();
			yield return C.Will.Say("L'ho avuta come premio di consolazione dopo essermi sbucciato un ginocchio...",698);
			yield return E.WaitSkip(0.5f);
			yield return C.Will.Say("... mentre mi alzavo dalla panchina",699);
			yield return C.Player.FaceDown();
			yield return E.WaitSkip(0.5f);
			yield return C.FaceClicked();
			yield return C.Will.Say("... per andare al bagno.",700);
		}	
		else
		{
			yield return C.Will.Say("Fu un premio di consolazione...",91);
		}
		// This tail runs after either branch.
		yield return E.WaitSkip(0.5f);
		yield return C.Will.Say("Il nome \"Will\" era già ricamato sotto lo stemma.",92);
		C.Player.FaceAway();
		yield return C.Will.Say("Sa un po' di premeditazione, ma non ci faccio troppo caso.",93);
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtHotspotPoster2(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Il poster dei Cockroaches, il mio gruppo rock preferito,",94);
		yield return C.Will.Say("autori di hit indimenticabili, quali:",95);
		yield return C.Will.Say("\"Pattumiera amore mio!\", \"Parabrezza della morte\" e \"Suole fatali\".",96);
		yield return E.Break;
	}

	/// <summary>
	/// The verb is checked again inside the look handler. The lost-cup lines play only while
	/// CupEmpty has never been collected, so they stop once the cup is found under the bed.
	/// </summary>
	private IEnumerator OnLookAtPropStool(IProp prop)
	{
		if (E.VerbIsLookAt)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Non ho mai avuto un vero comodino ma sono affezionato a questo sgabello.",97);
			yield return C.Will.Say("Ci posavo la tazza con la camomilla che mi faceva la nonna.",98);
			if (!I.CupEmpty.EverCollected)
			{
				yield return C.Player.FaceDown();
				yield return C.Will.Say("*sigh*... bei tempi!",99);
				yield return C.Will.Say("Peccato non abbia idea di dove sia finita la tazza!",100);
				yield return C.Will.Say("L'ho persa da così tanto tempo...",682);
				yield return C.Player.FaceLeft();				
				yield return C.Will.Say("Sarà qui in camera da qualche parte, ma vai a sapere dove.",683);
			}			
		}
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtHotspotCarpet(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Questa macchia di muffa è fuori controllo!",101);
		yield return E.Break;
	}
	
	/// <summary>
	/// Like the action figure and window looks, this one speaks without facing the clicked point
	/// first.
	/// </summary>
	private IEnumerator OnLookAtHotspotBall(IHotspot hotspot)
	{
		yield return C.Will.Say("Una palla da baseball autografata dal grande Joe ForMaggio!",102);
		yield return C.Will.Say("Peccato non avere anche la racchetta e i pattini altrimenti potevo imparare a giocare...",103);
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtHotspotActionFigure(IHotspot hotspot)
	{
		yield return C.Will.Say("La action figure di Ohmamm il Tartaro",104);
		yield return C.Will.Say("Coriaceo Conquistatore, Nemico dell'Igiene!",105);
		yield return C.Will.Say("Ci ho giocato un sacco da piccolo ma adesso è da collezione e la tengo sulla mensola in bella mostra!",106);
		yield return E.Break;
	}
	
	private IEnumerator OnInteractHotspotActionFigure(IHotspot hotspot)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.Will.Say("Giammai! È l'unico giocattolo di cui mi sono rimasti tutti gli accessori!",107);
			yield return C.Will.Say("Compreso il beauty-case.",108);
		}
		yield return E.Break;
	}
	
	private IEnumerator OnInteractHotspotBall(IHotspot hotspot)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.Will.Say("E che me ne faccio, senza gli altri accessori?",109);
		}
		yield return E.Break;
	}

	private IEnumerator OnLookAtPropLute(IProp prop)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Ho provato a prendere lezioni",110);
		yield return C.Will.Say("ma il maestro ha concluso che non ho abbastanza dita per questo strumento",111);
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtHotspotDinosaurs(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Mi hanno sempre affascinato queste possenti creature del passato!",112);
		yield return C.Will.Say("Vorrei tanto potessero ancora camminare tra noi sulla terra.",113);
		yield return C.Will.Say("Non fosse stato per l'ultima grigliata rionale, forse...",114);
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtHotspotWindow(IHotspot hotspot)
	{
		yield return C.Will.Say("Finalmente si è messo al bello, non vedo l'ora di uscire!",115);
		yield return E.Break;
	}
	
	private IEnumerator OnLookAtHotspotGlobe(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("Una simpatica quanto assurda rappresentazione del nostro mondo.",116);
		yield return C.Player.FourthWallDown();
		yield return C.Will.Say("Tondo...",117);
		yield return C.Player.FourthWallUp();
		yield return C.Will.Say("Certo ce ne vuole di fantasia!",118);
		yield return E.Break;
	}
	
	/// <summary>
	/// Only pick-up gets a reply here.
	/// </summary>
	private IEnumerator OnInteractHotspotGlobe(IHotspot hotspot)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("È troppo ingombrante, ma soprattutto è in travertino...",119);
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// The first look tells the roller-coaster story and later looks give one short line. Among the
	/// look handlers here, this is the only one that yields ConsumeEvent before its final break.
	/// </summary>
	private IEnumerator OnLookAtHotspotHat(IHotspot hotspot)
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("È un souvenir di quando avevo cinque anni.",120);
		if (Hotspot("Hat").FirstLook)
		{
			yield return C.Will.Say("Me lo comprò mio padre al parco giochi.",121);
			yield return C.Player.FaceAway();
			yield return C.Will.Say("Ricordo che l'avevo indosso quando caddi dalle montagne russe.",122);
			yield return C.Will.Say("Mio padre si tuffò con scatto felino e invidiabile prontezza!",123);
			yield return C.Player.FaceAway();
			yield return E.WaitSkip(0.5f);
			yield return C.Will.Say("E salvò il cappellino prima che toccasse terra.",124);
		}
		else
		{
			yield return C.Will.Say("Stimola dolci ricordi...",125);
		}
		yield return E.ConsumeEvent;
		yield return E.Break;
	}
	
	private IEnumerator OnInteractHotspotHat(IHotspot hotspot)
	{
		if (E.VerbIsPickUp)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Inutile, non mi entra più!",126);
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// Leaving the room runs no room-specific steps.
	/// </summary>
	private IEnumerator OnExitRoom(IRoom oldRoom, IRoom newRoom)
	{
		yield return E.Break;
	}
}
