/*
 * Plays the closing cutscene, from which the player gets no control. OnEnterRoom turns off
 * clickable verbs, places the player and hides the effect props. OnEnterRoomAfterFade then walks
 * the player in and runs darkness, thunder, lightning and rain. After that it records play time,
 * awards achievements, saves that the first run is over and moves to the credits.
 */
using PowerTools.Quest;
using PowerTools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;

public class RoomAlleyway : RoomScript<RoomAlleyway>
{
  /// <summary>Called after a fade out/in or a ChangeRoom, but before the player regains control.</summary>
  IEnumerator OnEnterRoomAfterFade()
  {
    // The player is first placed at "Enter" in OnEnterRoom, then walks to "EnterWalk" here.
    yield return C.Player.WalkTo(E.Point("EnterWalk"));
    yield return C.Player.FaceDown(false);
    yield return C.Will.Say("Sììì! Non vedo l'ora di sfoggiare la mia maglietta metal sbrilluccicante con tutti i miei amici!");
    yield return E.WaitSkip(0.5f);
    yield return C.Will.Say("Mi sento veramente un duro!");
    yield return E.WaitSkip(0.5f);
    // The arguments read as start, end, duration and curve: "Dark" goes from 0 to 1 over 2
    // seconds, after OnEnterRoom set it to 0.
    yield return E.Prop("Dark").Fade(0f, 1f, 2, eEaseCurve.InOutSmooth);

    //start thunderclap and increment the light rain    
    yield return E.WaitSkip(2f);

    // Music stops at once, so the thunder plays over silence.
    SystemAudio.StopMusic(0f);
    SystemAudio.Play("AllywayThunder");

    // Two lightning flashes, each fading from 1 to 0; the second lasts 0.6 s, so it fades more
    // slowly than the 0.2 s first one.
    yield return E.Prop("Lightning").Fade(1f, 0f, 0.2f, eEaseCurve.InOutSmooth);
    yield return E.WaitSkip(0.25f);
    yield return E.Prop("Lightning").Fade(1f, 0f, 0.6f, eEaseCurve.InOutSmooth);
    SystemAudio.Play("AlleywayRain");
    yield return E.WaitSkip(0.5f);    
    E.Prop("LightRain").Show(true);    
    yield return E.WaitSkip(0.5f);
    yield return C.Will.Say("Oh-oh...");        
    yield return E.WaitSkip(2f);
    yield return E.Prop("FrontRain").Fade(0, 1f, 0.5f, eEaseCurve.InOutSmooth);
    E.Prop("Rain").Show(true);    
    yield return E.WaitSkip(2f);
    yield return C.Player.PlayAnimation("TSGetsRusty");
    // The new prefix changes which animation set is used for the rest of the scene, replacing
    // "TSShine" from OnEnterRoom.
    C.Player.AnimPrefix = "TSRust";
    yield return C.Will.Say("*sigh*");
    yield return E.WaitSkip(2f);

    yield return E.WaitSkip(2f);
    // The clock is stopped before its elapsed time is added, so the time banked in CounterGameTime
    // is final.
    Globals.WallClock.Stop();
    Globals.CounterGameTime += Globals.WallClock.Elapsed;
    Debug.Log(Globals.CounterGameTime);
    Debug.Log(Globals.CounterGameTime.TotalMinutes);
    Debug.Log(Globals.CounterGameTime.TotalHours);

    Globals.SetAchievement("A_ADVENTURER", true);

    // The comparison is strict: 14.9 minutes earns A_SPEEDRUNNER, while exactly 15 does not.
    if (Globals.CounterGameTime.TotalMinutes < 15) Globals.SetAchievement("A_SPEEDRUNNER", true);

    // FirstRun is cleared and then written out, so the saved data records that a full run has been
    // completed.
    Globals.LGD.FirstRun = false;
    Globals.LGD.Write();
    // The rain loop fades out over 0.5 s just before the credits room loads.
    SystemAudio.Stop("AlleywayRain", 0.5f);
    yield return E.ChangeRoom(R.Credits);
    yield return E.Break;
  }


  /// <summary>Called when the game starts, or a new room is loaded.</summary>
  void OnEnterRoom()
  {
    // Turning off clickable verbs keeps the player from interacting during the scripted ending.
    G.Verbs.Clickable = false;
    C.Player.AnimPrefix = "TSShine";
    C.Player.SetPosition(E.Point("Enter"));
    // Each fade runs from 1 to 0 over a duration of 0, which hides these props at once so the
    // cutscene can fade them in later.
    E.Prop("Dark").Fade(1, 0, 0, eEaseCurve.InOutSmooth);
    E.Prop("Lightning").Fade(1, 0, 0, eEaseCurve.InOutSmooth);
    E.Prop("FrontRain").Fade(1, 0, 0, eEaseCurve.InOutSmooth);
  }

}
