/*
 * Shows end-of-game statistics, then plays a scripted sequence that ends by restarting the game.
 * On entry the player and verbs are disabled and the progress bar is paused. After the fade, two
 * text displays are filled from counters and localized strings. Pressing either Stats button hides
 * the stats panel and shows a window with an OK button. OK plays the progress bar, clears the
 * screen, shows the BIOS warning and calls E.Restart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools.Quest;

public class RoomStats : RoomScript<RoomStats>
{
    IEnumerator OnEnterRoomAfterFade()
    {
        // The first child of the Stats prop holds the text, and every line below is appended with
        // +=, so any text already in it stays at the top.
        var text_display = Prop("Stats").Instance.transform.GetChild(0).GetComponent<QuestText>();


        // Player statistics
        //
        text_display.text += SystemText.Localize("Tempo impiegato: ", 379);
        // The int cast drops the fractional hour and Minutes gives the minutes left over, so 95
        // minutes of play reads as 1 hours and 35 minutes.
        text_display.text += ((int)Globals.CounterGameTime.TotalHours).ToString() + SystemText.Localize(" ore e ", 381) + Globals.CounterGameTime.Minutes + SystemText.Localize(" minuti", 191) + "\n";
        text_display.text += SystemText.Localize("Parole crociate risolte: ", 382);
        // Crosswords and jokes come from counters on the grandma's character script, not from
        // occurrence counts.
        text_display.text += C.Grandma.GetScript<CharacterGrandma>().CounterDefinitions.ToString() + SystemText.Localize(" di 6", 192) + "\n";
        text_display.text += SystemText.Localize("Barzellette subite: ", 472);
        text_display.text += C.Grandma.GetScript<CharacterGrandma>().CounterJokes.ToString() + SystemText.Localize(" di 6", 193) + "\n";
        text_display.text += SystemText.Localize("Libri letti: ", 473);
        text_display.text += E.GetOccurrenceCount("CounterBooksDiscovered").ToString() + SystemText.Localize(" di 40", 194) + "\n";
        text_display.text += SystemText.Localize("Oggetti feticcio: ", 372);
        // Three separate occurrence counters are summed and shown against a fixed total of 3.
        text_display.text += (E.GetOccurrenceCount("CounterQuoteBeard") + E.GetOccurrenceCount("CounterQuoteFedora") + E.GetOccurrenceCount("CounterQuoteChicken")).ToString() + SystemText.Localize(" di 3", 373) + "\n";
        text_display.text += SystemText.Localize("False piste: ", 374);
        // Five red-herring counters are summed against a fixed total of 5.
        text_display.text += (E.GetOccurrenceCount("CounterRHRat") + E.GetOccurrenceCount("CounterRHNail") + E.GetOccurrenceCount("CounterRHHorn") + E.GetOccurrenceCount("CounterRHHandbook") + E.GetOccurrenceCount("CounterRHPaper")).ToString() + SystemText.Localize(" di 5", 375) + "\n";
        text_display.text += SystemText.Localize("Colpi sparati: ", 469);
        // Shots fired and the two counters at the end of the window have no maximum.
        text_display.text += E.GetOccurrenceCount("CounterShotsFired").ToString() + "\n";
        text_display.text += SystemText.Localize("Easter Egg scoperti: ", 459);
        text_display.text += E.GetOccurrenceCount("EasterEgg2022").ToString() + SystemText.Localize(" di 1", 460) + "\n";


        // Scummer statistics.
        //
        text_display.text += SystemText.Localize("Bitcoin segreti trovati: 0 di 1.000.000", 377) + "\n";


        // Depraved statistics
        //
        text_display = Prop("Window").Instance.transform.GetChild(2).GetComponent<QuestText>();
        // From here text_display points at the third child of the Window prop, which stays hidden
        // until a Stats button is pressed.
        text_display.text += SystemText.Localize("Dita bruciate: ", 474);
        text_display.text += (E.GetOccurrenceCount("CounterTorchTouched") + E.GetOccurrenceCount("CounterFireTouched")).ToString() + SystemText.Localize(" di 10", 378) + "\n";
        text_display.text += SystemText.Localize("Occhi cavati: ", 376);
        text_display.text += E.GetOccurrenceCount("CounterEyesGouged").ToString() + SystemText.Localize(" di 2", 475) + "\n";
        // This line is a fixed localized string with no counter behind it.
        text_display.text += SystemText.Localize("Teste rotte: 2 di 1", 380) + "\n"; // This one is scripted
        text_display.text += SystemText.Localize("Crisi ipoglicemiche: ", 470);
        text_display.text += E.GetOccurrenceCount("CounterBarsEaten").ToString() + "\n";
        text_display.text += SystemText.Localize("Inalazioni di nubi tossiche: ", 471);
        text_display.text += E.GetOccurrenceCount("CounterFeedsFailed").ToString() + "\n";
        yield return E.Break;
    }

    private void OnEnterRoom()
    {
        C.Player.Disable();
        G.Verbs.Visible = false;
        G.Verbs.Clickable = false;
        // The bar stays paused until the OK handler enables it and plays its animation.
        Prop("ProgressBar").PauseAnimation();
    }

    /// <summary>
    /// The Window was filled on entry and is now shown in place of the stats panel; the OK button
    /// moves the sequence on.
    /// </summary>
    IEnumerator OnInteractPropStatsBtnYes(IProp prop)
    {
        Prop("Stats").Disable();
        Prop("StatsLabelTitle").Disable();
        Prop("StatsLabelPlayAgain").Disable();
        Prop("StatsBtnNo").Disable();
        Prop("StatsBtnYes").Disable();
        SystemAudio.Play("WinXPError");
        Prop("Window").Enable(true);
        Prop("OKBtn").Enable(true);
        yield return E.Break;
    }

    IEnumerator OnInteractPropOKBtn(IProp prop)
    {
        Prop("OKBtn").Disable();
        Prop("ProgressBar").Enable(true);
        // The yield waits for the whole progress bar animation before the failure sound plays.
        yield return Prop("ProgressBar").PlayAnimation("ProgressBar");
        SystemAudio.Play("HDDFailure");
        yield return E.WaitSkip(2.0f);
        Prop("Stats").Disable();
        Prop("StatsBtnNo").Disable();
        Prop("StatsBtnYes").Disable();
        Prop("Window").Disable();
        Prop("ProgressBar").Disable();
        Prop("OKBtn").Disable();
        Cursor.Visible = false;
        Prop("BiosWarning").Enable(true);
        // The two waits give up to four seconds on the BIOS warning before the restart.
        yield return E.WaitSkip(2.0f);
        yield return E.WaitSkip(2.0f);
        E.Restart();
        yield return E.Break;
    }

    IEnumerator OnInteractPropStatsBtnNo(IProp prop)
    {
        // The No button reuses the Yes handler, so both answers lead to the same sequence.
        yield return OnInteractPropStatsBtnYes(Prop("StatsBtnYes"));
        yield return E.Break;
    }
}
