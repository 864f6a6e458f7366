/*
 * Scripts the house entrance. On entry it places the player at the hotspot for the room they came
 * from and plays music unless the generator is working. Walks through the stairs and the archway
 * lead to the bedroom, basement and kitchen; the basement depends on a Grandma dialog option and
 * the front door on owning the T-shirt. Giving flies to the plant while Globals.m_plantStatus is
 * Shaked reveals the hamster, sets the status to Empty and blocks the HamsterHole region until the
 * hamster is picked up. The hammer pulls the nail only once the painting prop is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;

public class RoomEntrance : RoomScript<RoomEntrance>
{
	void OnEnterRoom()
	{
		// If the previous room is none of these three, the player's position is left as it is.
		if ( R.Previous == R.WillRoom ) C.Player.Position = Hotspot( "Upstairs" ).WalkToPoint;
		else if ( R.Previous == R.Kitchen ) C.Player.Position = Hotspot( "KitchenArchway" ).WalkToPoint;
		else if ( R.Previous == R.Basement ) C.Player.Position = Hotspot( "Downstairs" ).WalkToPoint;
		
	}
	
	
	IEnumerator OnEnterRoomAfterFade()
	{
		// Music starts here only while the GeneratorWorking flag is unset.
		if ( !Globals.Flagged( "GeneratorWorking" ) ) SystemAudio.PlayMusic( "RoundDaHouse" );
		
		yield return C.Player.WalkTo(Point("EnterWalk"));
		
		yield return C.Player.FaceDown();
		
		// Because && short-circuits, FirstOccurrence is checked only once the generator works. So
		// this line plays on the first entry after that, not on the first entry overall.
		if ( Globals.Flagged( "GeneratorWorking" ) && E.FirstOccurrence( "OnGroundFloor" ) )
			yield return C.Will.Say( "Tipica musica da resa dei conti! Ormai ci siamo!", 755 );
		
		yield return E.Break;
	}
	
	IEnumerator OnEnterRegionExitToWillRoom( IRegion region, ICharacter character )
	{
		// Uses the non-blocking room change, since the handler only yields Break after it.
		C.Player.ChangeRoomBG( R.WillRoom );
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotUpstairs( IHotspot hotspot )
	{
		if ( E.VerbIsWalkTo )
		{
			// The player walks to the clicked hotspot first, and the room changes only after that
			// walk finishes.
			Globals.AllowTeleport();
			yield return C.WalkToClicked();
			C.Player.Room = R.WillRoom;
		}
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotDownstairs( IHotspot hotspot )
	{
		if ( E.VerbIsWalkTo )
		{
			// The basement can be entered only after the WheresGen option of the Grandma
			// living-room dialog has been used; otherwise Will refuses and the player stays here.
			if ( D.GrandmaLivingRoom.GetOptionUsed( "WheresGen" ) )
			{
				// These lines play only until the basement has been visited once.
				if ( !R.Basement.Visited )
				{
					yield return C.Will.Say( "OK... Mi tocca scendere!", 127);
					yield return E.WaitSkip(0.5f);
					yield return C.Will.Say( "Forza!", 128);
				}
				Globals.AllowTeleport();
				yield return C.WalkToClicked();
				C.Player.Room = R.Basement;
				
			}
			else
			{
				yield return C.Will.Say( "Oh, non ci penso proprio a scendere laggiù!", 129 );
				yield return C.Will.Say( "C'è la cantina, è buia e angusta, e ci sono i ragni...", 130);
				
				yield return E.WaitSkip(0.5f);
				yield return C.Will.Say( "*brrr*", 131 );
			}
		}
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotKitchenArchway( IHotspot hotspot )
	{
		if ( E.VerbIsWalkTo )
		{
			Globals.AllowTeleport();
			yield return C.WalkToClicked();
			C.Player.Room = R.Kitchen;
		}
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotFrontDoor( IHotspot hotspot )
	{
		if ( E.VerbIsOpen )
		{
			// Without the T-shirt the door stays shut and Will only comments.
			if ( !I.Tshirt.Owned )
			{
				yield return E.WaitSkip(0.5f);
				yield return C.Player.FaceDown();
				yield return C.Will.Say( "Non posso andarmene senza la mia maglietta!", 132 );
			}
			else
			{
				yield return C.Will.WalkTo(R.Current.GetHotspot("FrontDoor"));
				yield return C.Will.FaceDown();
				// Switches the verb to Use and re-dispatches the click as an interaction with the
				// T-shirt item, so the T-shirt's Use handling runs once Will stands at the door.
				E.Verb = eVerb.Use;
				yield return E.HandleInteract(I.Tshirt);
			}
		}
		yield return E.Break;
	}

	IEnumerator OnInteractPropPlantFull( IProp prop )
	{
		if ( E.VerbIsGive )
		{
			// This is the same food list as the one in OnUseInvPropPlantFull, so the two checks
			// need to be kept in step.
			if ( I.Cheese.Active || I.Beans.Active || I.Bread.Active || I.Salami.Active || I.EnergyBar.Active || I.CupFullFeedA.Active || I.CupFullFeedE.Active || I.CupFullFeedL.Active || I.CupFullFeed.Active || I.CupFullLiquor.Active )
			{
				yield return C.FaceClicked();
				yield return C.Will.Say( "Meglio di no. Queste pietanze non fanno parte di una dieta per lei equilibrata.", 133 );
			}
		}
		yield return E.Break;
	}
	
	IEnumerator OnUseInvPropPlantFull( IProp prop, IInventory item )
	{
		// Flies are the only item the plant takes, and only while its status is Shaked.
		if ( I.Flies.Active )
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			if ( Globals.m_plantStatus == ePlantStatuses.Shaked )
			{
				yield return C.Will.Say( "Vediamo quanto sei ingorda...", 134 );
				// The order matters. The player's feeding animation runs in the background until
				// its PlantEats trigger, then the plant's animation runs until Bite. At Bite the
				// player animation stops and one fly is removed. The code then waits for the plant
				// animation to finish before revealing the hamster.
				C.Player.PlayAnimationBG( "FeedPlant", false );
				yield return C.Player.WaitForAnimTrigger( "PlantEats" );
				Prop( "PlantFull" ).PlayAnimationBG( "PlantEatPuke" );
				yield return Prop( "PlantFull" ).WaitForAnimTrigger( "Bite" );
				C.Player.StopAnimation();
				I.Flies.Remove( 1 );
				yield return E.WaitWhile( () => { return Prop( "PlantFull" ).Animating; } );
				Prop( "Hamster" ).Enable( true );
				Prop( "PlantFull" ).Animation = "PlantEmpty";
				// Setting Empty sends later flies to the else branch and changes the look-at text.
				Globals.m_plantStatus = ePlantStatuses.Empty;
				// Turns off the Hamster option in Grandma's living-room dialog for good once the
				// hamster has been found.
				D.GrandmaLivingRoom.OptionOffForever( "Hamster" );
				yield return C.Will.Say( "Edison!!!", 135 );
				yield return C.Will.Say( "Ecco dov'eri finito!", 136 );
				
				yield return C.Player.FourthWallDown();
				yield return E.WaitSkip(0.5f);
				yield return C.Will.Say( "(Giuro che io non c'ero arrivato...)", 137 );
				yield return C.Player.FourthWallUp();
				yield return E.WaitSkip(2);
				
				yield return C.Will.Say( "Beh, eccoti qui!", 138 );
				
				// Block entrance to hamster hole
				Region( "HamsterHole" ).Walkable = false;
			}
			else
			{
				// Any status other than Shaked, including Empty after the hamster scene, gets a
				// refusal instead of the feeding.
				yield return C.FaceClicked();
				yield return C.Will.Say( "La vecchia Betsy sembra già abbastanza grassa.", 139 );
				yield return C.Will.Say( "Meglio non darle nulla, potrebbe fare indigestione.", 140);
				yield return C.Will.Say( "L'ultima volta ha vomitato sul pavimento e la nonna mi ha sgridato.", 141);
			} 
		}
		else if ( I.Cheese.Active || I.Beans.Active || I.Bread.Active || I.Salami.Active || I.EnergyBar.Active || I.CupFullFeedA.Active || I.CupFullFeedE.Active || I.CupFullFeedL.Active || I.CupFullFeed.Active || I.CupFullLiquor.Active )
		{
			yield return C.Will.Say( "Meglio di no. Queste pietanze non fanno parte di una dieta per lei equilibrata.", 142 );
		}
		yield return E.Break;
	}
	
	IEnumerator OnLookAtPropPlantFull( IProp prop )
	{
		yield return C.FaceClicked();
		// The description follows Globals.m_plantStatus: one line for Empty, two for Shaked, and
		// one for any other value.
		if ( Globals.m_plantStatus == ePlantStatuses.Empty )
			yield return C.Will.Say( "Sembra grassa e felice.", 143);
		else if ( Globals.m_plantStatus == ePlantStatuses.Shaked)
		{
			yield return C.Will.Say( "A ben guardare sembra un po' TROPPO grassa...", 144 );
			yield return C.Will.Say( "Scommetto che se dovesse mangiare ancora farebbe indigestione e finirebbe a vomitare tutto come l'ultima volta.", 145);
		}
		else
			yield return C.Will.Say( "Ti vedo un po' sciupata.", 146);
		yield return E.Break;
	}
	
	IEnumerator OnInteractPropHamster( IProp prop )
	{
		if ( E.VerbIsPickUp )
		{
			yield return C.WalkToClicked();
			yield return C.FaceClicked();
			yield return C.Will.Say( "Yuck!", 147);
			yield return C.Player.Grab( Prop("Hamster"), "UseLo" );
			// Reopens the HamsterHole region that was blocked when the hamster was revealed.
			Region( "HamsterHole" ).Walkable = true;
		}
		yield return E.Break;
	}
	
	IEnumerator OnInteractPropNail( IProp prop )
	{
		if ( E.VerbIsPickUp )
		{
			yield return C.FaceClicked();
			yield return C.Will.Say( "Non posso estrarlo dal muro a mani nude!", 148 );
		}
		yield return E.Break;
	}
	
	IEnumerator OnUseInvPropNail( IProp prop, IInventory item )
	{
		if ( I.Hammer.Active )
		{
			// The hammer pulls the nail only once the Painting prop is hidden; while the painting
			// is visible, Will asks for it to be removed first.
			if ( !Prop( "Painting" ).Visible )
			{
				yield return C.Player.Grab( "UseHi", "ClickSmall" );
			}
			else
			{
				yield return C.Will.Say( "Meglio togliere prima il quadro.", 149 );
			}
		}
		else if ( I.Painting.Active )
		{
			// Using the painting item on the nail places it back on the wall with the high-reach
			// animation.
			yield return C.Player.Place( I.Painting, "UseHi" );
		}
		yield return E.Break;
	}
	
	IEnumerator OnInteractPropPainting( IProp prop )
	{
		if ( E.VerbIsPickUp )
		{
			yield return C.Player.Grab( Prop("Painting"), "UseHi" );
		}
		yield return E.Break;
	}

	IEnumerator OnLookAtPropHamster( IProp prop )
	{
		yield return C.FaceClicked();
		yield return C.Will.Say( "È tutto inzaccherato di bava e mezzo digerito, ma è ancora vivo.", 150 );
		yield return E.Break;
	}
	
	IEnumerator OnLookAtPropNail( IProp prop )
	{
		yield return C.FaceClicked();
		yield return C.Will.Say( "Sembra ben piantato nel muro.", 151 );
		yield return E.Break;
	}
	
	IEnumerator OnLookAtHotspotSword( IHotspot hotspot )
	{
		yield return C.FaceClicked();
		yield return C.Will.Say( "Affilatissima e in equilibrio precario.", 152 );
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotSword( IHotspot hotspot )
	{
		if ( E.VerbIsPickUp || E.VerbIsPull || E.VerbIsPush || E.VerbIsUse )
		{
			yield return C.FaceClicked();
			yield return C.Will.Say( "Il dispositivo anti-intrusione è sensibilissimo, meglio non toccarlo.", 153 );
		}
		yield return E.Break;
	}
	
	IEnumerator OnLookAtPropPainting( IProp prop )
	{
		yield return C.FaceClicked();
		yield return C.Will.Say( "Un ritratto del probiszio Calpurnio...", 154 );
		yield return C.Will.Say( "un nostro trisavolo tragicamente evaporato in una ciclopica palla di fuoco", 155 );
		yield return C.Will.Say( "mentre distillava clandestinamente dello spumante all'idrogeno.", 156 );
		yield return E.Break;
	}
	
	IEnumerator OnLookAtHotspotVase( IHotspot hotspot )
	{
		yield return C.FaceClicked();
		yield return C.Will.Say( "Contiene le ceneri... ehm... alcuni atomi del povero probiszio Calpurnio.", 157 );
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotVase( IHotspot hotspot )
	{
		if ( E.VerbIsPickUp )
		{
			yield return C.FaceClicked();
			yield return C.Will.Say( "No, porta male...", 158 );
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvPropHamster( IProp prop, IInventory item )
	{
		yield return E.Break;
	}
	
	
	IEnumerator OnLookAtHotspotPainting1( IHotspot hotspot )
	{
		yield return C.FaceClicked();
		yield return C.Will.Say( "Questo dipinto ritrae il nonno che solleva tronfio la coppa interdimensionale di hockey su sci", 159 );
		yield return C.Will.Say( "ergendosi su di una catasta informe e sanguinolenta di avversari brutalmente... sconfitti.", 160 );
		yield return E.Break;
	}

	IEnumerator OnLookAtHotspotDownstairs( IHotspot hotspot )
	{
		yield return C.FaceClicked();
		yield return C.Will.Say( "La cantina è oscura e sinistra... brrr...", 161);
		yield return E.Break;
	}
	
	IEnumerator OnLookAtHotspotFrontDoor( IHotspot hotspot )
	{
		yield return C.Will.Say("Conduce all'esterno.", 162);
		yield return E.Break;
	}
	
	IEnumerator OnLookAtHotspotUpstairs( IHotspot hotspot )
	{
		yield return C.FaceClicked();
		yield return C.Will.Say("La mia cameretta è al piano di sopra.", 163);
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotPainting1( IHotspot hotspot )
	{
		yield return E.Break;
	}
	
	
	IEnumerator OnLookAtHotspotKitchenArchway( IHotspot hotspot )
	{
		yield return C.FaceClicked();
		// When Grandma is in the living room, the kitchen is described as empty; otherwise the
		// default look response runs.
		if ( C.Grandma.Room == R.LivingRoom )
			yield return C.Will.Say( "Sembra non ci sia nessuno.", 164 );
		else
			yield return E.LookFallback();
		yield return E.Break;
	}
	
	IEnumerator OnUseInvPropPainting( IProp prop, IInventory item )
	{
		if ( I.Hammer.Active )
		{
			yield return C.FaceClicked();
			yield return C.Will.Say( "Non cederò alla furia iconoclasta!", 165 );
		}
		else if ( I.Pencil.Active )
		{
			yield return C.FaceClicked();
			yield return C.Will.Say( "Ho già disegnato i baffi su tutti i ritratti.", 166 );
		}
		yield return E.Break;
	}
	
	IEnumerator OnUseInvHotspotPainting1( IHotspot hotspot, IInventory item )
	{
		if ( I.Hammer.Active )
		{
			yield return C.FaceClicked();
			yield return C.Will.Say( "Non cederò alla furia iconoclasta!", 167 );
		}
		else if ( I.Pencil.Active )
		{
			yield return C.FaceClicked();
			yield return C.Will.Say( "Ho già disegnato i baffi su tutti i ritratti.", 168 );
		}
		yield return E.Break;
	}
	
	IEnumerator OnUseInvHotspotVase( IHotspot hotspot, IInventory item )
	{
		if ( I.Hammer.Active )
		{
			yield return C.FaceClicked();
			yield return C.Will.Say( "Il probiszio non gradirebbe.", 169 );
		}
		yield return E.Break;
	}


	IEnumerator OnExitRoom( IRoom oldRoom, IRoom newRoom )
	{
		yield return E.Break;
	}

}
