using System.Collections;
using UnityEngine;
using PowerTools.Quest;
using PowerScript;

/// <summary>
/// Subtree reached from the living-room Tshirt option; it changes options on
/// DialogGrandmaLivingRoom, then returns there.
/// </summary>
public class DialogGrandmaLivingRoomTshirt : DialogTreeScript<DialogGrandmaLivingRoomTshirt>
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

    private IEnumerator OptionTshirt(IDialogOption option)
    {
        yield return C.Will.Say("Per favore nonna, me la stiri?", 650);
        yield return C.Grandma.Say("Non posso, è andata via la corrente.", 77);
        yield return C.Will.Say("Cosa? Siamo senza corrente?!", 651);
        yield return C.Grandma.Say("Così sembra...", 78);
        yield return C.Will.Say("Ma cosa è successo?", 652);
        yield return C.Grandma.Say("Credo che si sia rotto di nuovo il generatore a criceti.", 79);

        // Once the broken generator is mentioned, the parent dialog can ask where it is.
        D.GrandmaLivingRoom.OptionOn("WheresGen");

        yield return C.Player.FourthWallDown();
        yield return C.Will.Say("Stasera devo uscire con gli amici! Ho assolutamente bisogno della mia maglietta heavy metal...", 653);
        yield return C.Will.Say("Devo risolvere questo problema!", 654);
        yield return C.Grandma.Say("La motivazione è tutto!", 80);
        yield return C.Player.FourthWallUp();

        // Replaces the first T-shirt question with the ironing one so this subtree is not reached
        // again. Do this before GotoPrevious so the parent shows the new set.
        D.GrandmaLivingRoom.OptionOff("Tshirt");
        D.GrandmaLivingRoom.OptionOn("IronTshirt");

        // Returns to the living-room options instead of ending the conversation.
        GotoPrevious();
        yield return E.Break;
    }
}
