/*
 * Runs the title menu. On entry it starts the theme, hides the verbs, caches the supported
 * languages and writes the current language and the app version on their props. On the first visit
 * a cutscene fades in the title and then reveals the buttons; Continue appears only when save
 * slots exist. The language buttons step through indices of the cached array and store the choice
 * as E.Settings.LanguageId. The language, auto-advance and Quit handlers save settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools.Quest;

public class RoomTitle : RoomScript<RoomTitle>
{
    private LanguageData[] m_ld; // languages data provided by E.Settings.GetLanguages() in OnEnterRoom
    /// <summary>
    /// This is an index into m_ld, set by the prev and next buttons and copied into
    /// E.Settings.LanguageId by UpdateLanguage.
    /// </summary>
    private int m_selected_language_id;

    public void OnEnterRoom()
    {
        // Play theme, making sure to interrupt any music played in the Setup scene
        SystemAudio.PlayMusic("TitleDownInTheDark", 0);

        // Make sure verbs are hidden
        G.Verbs.Visible = false;
        G.Verbs.Clickable = false;

        // Cache an array of the game's supported languages for quick access
        m_ld = E.Settings.GetLanguages();

        // Write the language the game is currently set to on the Language prop
        Prop("Language").Instance.transform.GetChild(0).GetComponent<QuestText>().text = E.Settings.LanguageData.m_description;

        // Get version from build's application.
        Prop("Version").Instance.transform.GetChild(0).GetComponent<QuestText>().text = "v" + Application.version;
    }

    public IEnumerator OnEnterRoomAfterFade()
    {   
        // On later visits nothing here enables the buttons.
        if (R.FirstTimeVisited) 
        {
            E.StartCutscene();
            yield return E.Wait(1.0f);

            // Fade in title
            Prop("Title").Visible = true;
            yield return Prop("Title").Fade(0.0f, 1.0f, 1.0f, eEaseCurve.InOutSmooth);

            // Wait a bit
            yield return E.Wait(0.5f);

            // Only present 'Continue' if there are saved games
            if (E.GetSaveSlotData().Count > 0)
            {
                Prop("Continue").Enable(true);
                // FadeBG is not yielded, so all the button fades run at the same time while the
                // cutscene continues.
                Prop("Continue").FadeBG(0.0f, 1.0f, 1.0f, eEaseCurve.InOutSmooth);
            }

            Prop("Language").Enable(true);
            Prop("Language").FadeBG(0.0f, 1.0f, 1.0f, eEaseCurve.InOutSmooth);

            // The label is set before the button fades in, so it never shows stale text.
            UpdateAutoAdvanceStatus();
            Prop("BtnAutoAdvance").Enable(true);
            Prop("BtnAutoAdvance").FadeBG(0.0f, 1.0f, 1.0f, eEaseCurve.InOutSmooth);

            Prop("BtnLangNext").Enable(true);
            Prop("BtnLangNext").FadeBG(0.0f, 1.0f, 1.0f, eEaseCurve.InOutSmooth);
            Prop("BtnLangPrev").Enable(true);
            Prop("BtnLangPrev").FadeBG(0.0f, 1.0f, 1.0f, eEaseCurve.InOutSmooth);
            Prop("New").Enable(true);
            Prop("New").FadeBG(0.0f, 1.0f, 1.0f, eEaseCurve.InOutSmooth);
            Prop("Quit").Enable(true);
            Prop("Quit").FadeBG(0.0f, 1.0f, 1.0f, eEaseCurve.InOutSmooth);
            E.EndCutscene();
        }
    }

    public IEnumerator OnInteractPropNew(Prop prop)
    {
        // The clock starts and the listed stats are reset before the room change, so a new game
        // counts from zero.
        Globals.WallClock.Start();
        Debug.Log(Globals.CounterGameTime);
        Globals.ResetStat("S_FINGERS");
        Globals.ResetStat("S_EYES");
        Globals.ResetStat("S_HYPO");
        Globals.ResetStat("S_TOXIC");
        Globals.ResetStat("S_SHOTS");
        Globals.ResetStat("S_JOKES");
        Globals.ResetStat("S_CROSSWORDS");
        E.ChangeRoomBG(R.WillRoom);
        yield return E.Break;
    }

    public IEnumerator OnInteractPropContinue(Prop prop)
    {
        // This always loads slot 1.
        E.RestoreSave(1);
        yield return E.Break;
    }

    IEnumerator OnInteractPropQuit(IProp prop)
    {
        E.SaveSettings();
        Application.Quit();
        yield return E.Break;
    }

    IEnumerator OnInteractPropBtnLangPrev(IProp prop)
    {
        // Ids wrap within 1 to Length-1 and index 0 is skipped. With three languages, going back
        // from 1 gives 2, and going back from 2 gives 1.
        m_selected_language_id = E.Settings.LanguageId <= 1 ? m_ld.Length - 1 : E.Settings.LanguageId - 1;
        UpdateLanguage();
        E.SaveSettings();
        yield return E.Break;
    }

    IEnumerator OnInteractPropBtnLangNext(IProp prop)
    {
        // This mirrors the previous button: with three languages, next from 2 wraps to 1, and next
        // from 1 gives 2.
        m_selected_language_id = E.Settings.LanguageId >= m_ld.Length -1 ? 1 : E.Settings.LanguageId + 1;
        UpdateLanguage();
        E.SaveSettings();
        yield return E.Break;
    }

    private void UpdateLanguage()
    {
        Prop("Language").Instance.transform.GetChild(0).GetComponent<QuestText>().text = m_ld[m_selected_language_id].m_description;
        E.Settings.LanguageId = m_selected_language_id;
        // The strings are reinitialised only after the new id has been stored in the settings.
        Globals.ReinitializeStrings();
    }

    /// <summary>
    /// The label is rebuilt from the stored setting, so it matches whatever the toggle left.
    /// </summary>
    private void UpdateAutoAdvanceStatus() =>
        Prop("BtnAutoAdvance").Instance.transform.GetChild(0).GetComponent<QuestText>().text = "AUTOADVANCE " + (E.Settings.TextAutoAdvance ? "ON" : "OFF");

    IEnumerator OnInteractPropBtnAutoAdvance(IProp prop)
    {
        E.ToggleTextAutoAdvance();
        UpdateAutoAdvanceStatus();
        E.SaveSettings();
        yield return E.Break;
    }
}
