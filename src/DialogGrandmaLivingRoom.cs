/*
 * Runs Grandma's living-room conversation. Each Option method plays one scripted exchange, and
 * several of them switch options on or off, so the menu changes as the player learns things.
 * Borrowing the pencil unlocks PencilWorking and removes itself for good, and asking where the
 * generator is unlocks Grandpa. The Tshirt option hands control to the GrandmaLivingRoomTshirt
 * dialog, which enables WheresGen, swaps Tshirt for IronTshirt and returns here. Which lines play
 * also depends on shared state: whether the pencil was ever collected, the knowsFuseIsBroken flag,
 * and how often an option has been used.
 */
using System.Collections;
using UnityEngine;
using PowerTools.Quest;
using PowerScript;

public class DialogGrandmaLivingRoom : DialogTreeScript<DialogGrandmaLivingRoom>
{
    // Called when starting to interact with this character
    public IEnumerator OnStart()
    {
        // This will consume the current events (do not touch)
        yield return E.ConsumeEvent;
    }

    // Called when finishing interacting with this character
    // (eg conversation ended, or pressed Escape to cancel)
    public IEnumerator OnStop()
    {
        yield return E.Break;
    }

    //////////////////////////////////////////////////////////////

    private IEnumerator OptionPencilWorking(IDialogOption option)
    {
        yield return C.Will.Say("Mi serve una matita integra!", 628);
        yield return C.Grandma.Say("Sono affari tuoi, di certo non avrai la mia!", 57);
        yield return E.Break;
    }

    private IEnumerator OptionWAYD(IDialogOption option)
    {
        yield return C.Will.Say("Cosa stai facendo?", 629);

        // The branch depends on whether the pencil item has ever been collected, not whether it is
        // held now, so the joke branch stays once it is reached.
        if (I.Pencil.EverCollected) {
            // This unlocks the Joke option in the separate kitchen dialog, so it is available the
            // next time Grandma is spoken to there.
            D.GrandmaKitchen.OptionOn("Joke");

            yield return C.Grandma.Say("Leggo le barzellette! Senti questa:", 58);
            yield return C.Will.Say("Non...", 630);

            // Waits for Grandma's own joke routine to finish before this option breaks back to the
            // menu.
            yield return CharacterGrandma.Script.CrackJoke();
        }
        else {
            yield return C.Grandma.Say("Le parole crociate!", 59);
            yield return E.WaitSkip(0.5f);
            yield return C.Grandma.Say("Dammi una mano.", 60);

            // Hands off to Grandma's crossword routine; control comes back here only after it
            // completes.
            yield return CharacterGrandma.Script.SayCWDefinition();
        }
        yield return E.Break;
    }

    private IEnumerator OptionBye(IDialogOption option)
    {
        yield return C.Will.Say("Ci vediamo nonna.", 631);
        yield return C.Grandma.Say("Va bene.", 61);
        // Stopping the current dialog ends the conversation, which leads to OnStop, instead of
        // returning to the option list.
        D.Current.Stop();
        yield return E.Break;
    }

    private IEnumerator OptionTshirt(IDialogOption option)
    {
        yield return C.Will.Say("Sai dov'è la mia maglietta heavy metal?", 632);
        yield return C.Grandma.Say("Sono abbastanza sicura di averla lavata.", 62);
        yield return C.Grandma.Say("Dovrebbe essere nel cesto della biancheria in cucina, assieme ad altri vestiti spiegazzati.", 63);
        yield return C.Grandma.Say("Devo ancora stirarli.", 64);

        // Jumps into the T-shirt sub-dialog, and there is no E.Break here. That dialog returns
        // with GotoPrevious after disabling this option.
        Goto(D.GrandmaLivingRoomTshirt);
    }

    private IEnumerator OptionHamster(IDialogOption option)
    {
        yield return C.Will.Say("Dov'è finito il criceto?", 633);
        yield return C.Grandma.Say("E chi lo sa?", 65);

        // The Gremlins-style joke and Will's reply play only while TimesUsed is below 2. After
        // that, Grandma gives just the kitchen hint.
        if (option.TimesUsed < 2)
        {
            yield return C.Grandma.Say("Immagino che qualcuno gli abbia dato di nuovo da mangiare dopo la mezzanotte...", 66);
            yield return C.Will.Say("Dai nonna, non è il momento di scherzare!", 634);
            yield return C.Grandma.Say("Ok, ok...", 67);
        }

        yield return C.Grandma.Say("Di solito lo troviamo attorno alla cucina in cerca di qualcosa da mangiare.", 68);
        yield return E.Break;
    }

    private IEnumerator OptionPencilBorrow(IDialogOption option)
    {
        yield return C.Will.Say("Mi puoi prestare la tua matita?", 635);
        yield return C.Grandma.Say("Assolutamente no! Questa è l'ultima matita con la mina integra rimasta in tutta la casa!", 69);
        yield return C.Will.Say("Che ne è stato di tutte le altre matite?", 636);
        yield return C.Grandma.Say("Dimmelo tu, pasticcione!", 70);
        yield return C.Will.Say("Errr...", 637);

        OptionOn("PencilWorking");
        // Removing PencilBorrow forever means it can't be switched back on, so PencilWorking
        // becomes the only pencil line here.
        OptionOffForever("PencilBorrow");
        yield return E.Break;
    }

    private IEnumerator OptionGrandpa(IDialogOption option)
    {
        // The first use plays the full spare-part setup. Later uses choose Will's line based on
        // whether the fuse flag has been set elsewhere.
        if (!option.Used)
        {
            yield return C.Will.Say("Non possiamo chiedere al nonno di dare un'occhiata?", 638);
            yield return C.Grandma.Say("Già fatto, dice che gli manca un pezzo di ricambio.", 71);
            yield return C.Will.Say("E non può andare a comprarlo?", 639);
        }
        else if (Globals.Flagged("knowsFuseIsBroken"))
        {
            yield return C.Will.Say("Ho scoperto che il fusibile è rotto! Il nonno non può andare a comprarne un altro?", 640);
        }
        else
        {
            yield return C.Will.Say("Il nonno non può andare a comprare questo benedetto pezzo di ricambio?", 641);
        }

        yield return C.Grandma.Say("Se riesci a svegliarlo!", 72);
        // Will glances at Grandpa, pauses, looks down, and then turns back to Grandma so that he
        // ends up facing her again.
        yield return C.Player.Face(C.Grandpa);
        yield return E.WaitSkip(0.5f);
        yield return C.Player.FaceDown();
        yield return C.Will.Say("*sigh*", 642);
        yield return C.Player.Face(C.Grandma);
        yield return E.Break;
    }

    private IEnumerator OptionWheresGen(IDialogOption option)
    {
        yield return C.Will.Say("Dove sarebbe questo generatore?", 643);
        yield return C.Grandma.Say("Giù in cantina.", 73);
        yield return C.Will.Say("Yikes!", 644);
        yield return C.Grandma.Say("Qualche problema?", 74);
        yield return C.Will.Say("Problema? Quale problema?", 645);
        yield return C.Player.FourthWallDown();
        yield return C.Will.Say("*brrr*", 646);
        yield return C.Player.FourthWallUp();

        // Grandpa is unlocked only here, so the player must ask about the generator before they
        // can suggest Grandpa fix it.
        OptionOn("Grandpa");
        yield return E.Break;
    }

    private IEnumerator OptionIronTshirt(IDialogOption option)
    {
        yield return C.Will.Say("Nonna, puoi stirarmi la maglietta ora?", 647);
        yield return C.Grandma.Say("Te l'ho detto, manca la corrente.", 75);
        yield return C.Will.Say("Speravo fosse miracolosamente ritornata...", 648);
        yield return E.WaitSkip(0.5f);
        yield return C.Will.FaceAway();
        yield return C.Will.Say("Devo risolvere questo problema!", 649);
        yield return C.Grandma.Say("Non certo continuando a ripeterlo...", 76);
        // Turns Will back toward Grandma after FaceAway, so the conversation ends with them facing
        // each other.
        yield return C.Will.Face(C.Grandma);
        yield return E.Break;
    }
}
