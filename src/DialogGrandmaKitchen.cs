using System.Collections;
using PowerTools.Quest;
using PowerScript;

// Dialog script for GrandmaKitchen. Will be executed when starting the dialog,
// and will apply the dialog options chosen.
public class DialogGrandmaKitchen : DialogTreeScript<DialogGrandmaKitchen>
{

	// The dialog's OnStart. Can be used to add custom dialog options, or
	// otherwise prepare the dialog.
	public IEnumerator OnStart ()
	{
		// Unlike the other dialogs, this start handler consumes the event instead of yielding a
		// plain break.
		yield return E.ConsumeEvent;
	}

	// This function is called when the dialog tree stops, for example if
	// one of the options had its "Stop dialog" checked. If will only be
	// called for the main dialog tree, not for a possible subtree it branches to.
	public IEnumerator OnStop ()
	{
		// After the dialog she idles with the ironing animation, matching the "Iron" prefix set by
		// MoveToKitchen.
		C.Grandma.AnimIdle = "IronIdle";
		yield return E.Break;
	}

	// Option handlers are called when the matching option is chosen.
	// The dialog tree will not continue until the handler returns. 
	IEnumerator OptionIronWorking(IDialogOption option)
	{
		yield return C.Will.Say ("Il ferro da stiro funziona ora?",655);
		yield return C.Grandma.Say ("Purtroppo sì.",81);
		// Replaces this one-time question with the shirt request, so the request is offered only
		// after the player asks whether the iron works.
		OptionOn ("IronTshirt2");
		OptionOff ("IronWorking");
	}

	IEnumerator OptionIronTshirt2 (IDialogOption option)
	{
		// The first choice gives the instruction; choosing the same option again gets the
		// impatient reply, and both end the dialog.
		if (!option.Used) {
			yield return C.Will.Say ("Puoi stirarmi la maglietta heavy metal ora? Per favoreee...",656);
			yield return C.Grandma.Say ("Certo, cercala nel cesto!",82);
		} else {
			yield return C.Will.Say ("Puoi stirarmi la...", 657);
			yield return C.Grandma.Say ("Ti ho detto di sì, fai almeno lo sforzo di cercarla e darmela!", 83);
		}
		D.Current.Stop ();
	}

	IEnumerator OptionJoke(IDialogOption option)
	{
		yield return C.Will.Say ("Hai qualche altra barzelletta, nonna?",658);
		yield return C.Grandma.Say ("Certo!",84);
		// Shares the joke cycle and stat with every other place that calls CrackJoke.
		yield return CharacterGrandma.Script.CrackJoke ();
	}

	IEnumerator OptionBye(IDialogOption option)
	{
		yield return C.Will.Say ("Continua a stirare.",659);
		D.Current.Stop ();
		yield return E.Break;
	}
}
