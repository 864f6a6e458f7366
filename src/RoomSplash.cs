using PowerScript;
using PowerTools.Quest;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomSplash : RoomScript<RoomSplash>
{
    private void OnEnterRoom()
    {
        G.Verbs.Visible = false;
        G.Verbs.Clickable = false;

        // set language according to locale
        if (R.FirstTimeVisited && E.Settings.LanguageId == 0)
        {
            // LanguageId 0 counts as no choice made yet, so this runs only once and never
            // overrides a language the player has picked. An Italian system locale selects 2; any
            // other locale selects 1.
            if (Application.systemLanguage == SystemLanguage.Italian)
                E.Settings.LanguageId = 2;
            else
                E.Settings.LanguageId = 1;

        }
    }
    /// <summary>
    /// The intro plays only on the first visit. Either way the player always ends up on the title
    /// screen.
    /// </summary>
    public IEnumerator OnEnterRoomAfterFade()
    {
        // Default to message informing that the intro explains the game
        var message = "Splash"; 

        // If there's a saved game, display a different message
        if (E.GetLastSaveSlotData() != null) 
            message = "SplashShort";

        // Don't display intro if we've already played it
        if (R.FirstTimeVisited)
            yield return Prop("Splash").PlayAnimation(message);

        // Finally, navigate to the main menu
        yield return E.ChangeRoom(R.Title);
    }
}
