/*
 * Handles clicks on Grandpa, who only snores. Talking makes Will walk to him and speak, and then
 * Grandpa's three snores play with the idle animation. Give, or an active liquor cup, gives a
 * refusal line. The Push, Pull, Open and Close replies are checked afterwards in a separate chain.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

// Character script for Grandpa. Here you can add extra function for this
// character, which you can access from the game script or from other
// character scripts, by calling e.g.  C.Grandpa.MyFunction()
public class CharacterGrandpa : CharacterScript<CharacterGrandpa>
{

	IEnumerator OnInteract()
	{		
		if (E.VerbIsTalkTo) {
			yield return C.WalkToClicked();
			yield return C.FaceClicked ();
			yield return C.Will.Say ("Uh... Nonno?", 516);
			// Talk is switched to the idle animation so the snore lines don't move his mouth.
			// "Talk" is restored at the end.
			C.Grandpa.AnimTalk = "Idle";
			yield return C.Grandpa.Say ("Zzzzzz", 5);
			yield return E.WaitSkip (0.5f);
			yield return C.Grandpa.Say ("Rrrroonffff", 6);
			yield return E.WaitSkip (0.5f);
			yield return C.Grandpa.Say ("Snooort", 7);
			yield return E.WaitSkip (0.5f);
			C.Grandpa.AnimTalk = "Talk";

			// Grandma speaks only when she is not in the kitchen.
			if (C.Grandma.Room != R.Kitchen)
				yield return C.Grandma.Say ("Beh, ci hai provato!", 53);
		
		} else if (E.VerbIsGive || I.CupFullLiquor.Active)
		{
			yield return C.FaceClicked();
			yield return C.Will.Say("Ne ha già bevuto abbastanza.",517);
		}
		// This chain runs after the one above, so its lines can follow a talk or give reply.
		if (E.VerbIsPush) yield return C.Will.Say("Puoi spingere il nonno quanto vuoi, non si muove mica.",744);
		else if (E.VerbIsPull) {
			yield return C.Will.Say("Potrebbe cadere dalla sedia.",745);
			yield return C.Will.Say("E non accorgersene!",746);
		}
		else if (E.VerbIsOpen) yield return C.Will.Say("Non mi pare una bella cosa da fare a una persona, tantomeno a un parente!",747);
		else if (E.VerbIsClose) yield return C.Will.Say("Una volta ho chiuso la nonna in un ripostiglio per errore. Mi fanno ancora male le natiche...",748);
		yield return E.Break;
	}

	IEnumerator OnLookAt ()
	{
		yield return E.Break;
	}

	IEnumerator OnUseInv (IInventory item)
	{
		// Checks which inventory item is active rather than the item argument, so the two lines
		// can both play.
		if (I.Hammer.Active)
			yield return C.Will.Say ("E' già abbastanza fuori combattimento.", 518);
		if (I.CupFullLiquor.Active)
			yield return C.Will.Say ("Ne ha già bevuto abbastanza.", 519);
		yield return E.Break;
	}
}
