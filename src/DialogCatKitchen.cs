using System.Collections;
using PowerTools.Quest;
using PowerScript;

// Dialog script for CatKitchen. Will be executed when starting the dialog,
// and will apply the dialog options chosen.
public class DialogCatKitchen : DialogTreeScript<DialogCatKitchen>
{

	// The dialog's OnStart. Can be used to add custom dialog options, or
	// otherwise prepare the dialog.
	public IEnumerator OnStart ()
	{
		yield return E.Break;
	}

	// This function is called when the dialog tree stops, for example if
	// one of the options had its "Stop dialog" checked. If will only be
	// called for the main dialog tree, not for a possible subtree it branches to.
	public IEnumerator OnStop ()
	{
		yield return E.Break;
	}

	// This function is an option handler. It is called when the option with the
	// script name "Option1" is chosen. The dialog tree will not continue until
	// this function returns. 
	IEnumerator Option1 (IDialogOption option)
	{
		yield return E.Break;
	}

	IEnumerator OptionDoSmthg(IDialogOption option)
	{
		yield return C.Will.Say ("Fai finta d'esser vivo! Acchiappa qualche topo!", 660);
		// The purring loop is paused so that the one-off hiss is heard, then resumed before the
		// dialog stops. The other options follow the same order.
		SystemAudio.Pause ("CatPurrBG");
		SystemAudio.Play ("CatHiss");
		yield return C.Sound.Say ("Meeeow! Fsssss!!!", 9);
		yield return C.Will.Say ("Che caratteraccio!", 661);
		SystemAudio.UnPause ("CatPurrBG");
		D.CatKitchen.Stop ();
		yield return E.Break;
	}

	IEnumerator OptionDump(IDialogOption option)
	{
		yield return C.Will.Say("Ti sei rotolato di nuovo nell'immondizia? Il tuo lezzo si sente in tutta la casa!", 662);
		yield return C.Sound.Say("Ti sei domandato se per caso non sia tu a portarti in giro questo odore tremendo?",10);
		yield return C.Will.Say("Il gatto ha parlato?!", 663);
		SystemAudio.Pause ("CatPurrBG");
		SystemAudio.Play ("CatMeow");
		yield return C.Sound.Say ("Purrrr... meow...", 11);
		yield return E.WaitSkip (0.5f);
		yield return C.Will.Say("Devo essermi sbagliato...",664);
		SystemAudio.UnPause ("CatPurrBG");
		D.CatKitchen.Stop ();
		yield return E.Break;
	}
		
	IEnumerator OptionStillThere(IDialogOption option)
	{
		yield return C.Will.Say ("Ma stai sempre lì immobile a guardare in giro?", 665);
		yield return C.Will.Say ("A cosa penserai tutto il santo giorno?", 666);
		yield return C.Will.FaceAway(false);
		// Will turns away before the cat speaks, so he never sees it talking; he turns back only
		// for the plain "Meeeow?".
		yield return C.Sound.Say("Secondo Schroedinger un gatto può esser sia vivo che morto allo stesso tempo.", 12);
		yield return C.Sound.Say("Ti pare quindi strano io stia qui a riflettere sulle stranezze della vita?",13);
		yield return C.Will.Face (Prop ("Cat"), false);
		yield return C.Will.Say ("Cos...?!", 667);
		SystemAudio.Pause ("CatPurrBG");
		SystemAudio.Play ("CatPurr");
		yield return C.Sound.Say ("Meeeow?", 14);
		yield return E.WaitSkip (0.5f);
		SystemAudio.UnPause ("CatPurrBG");
		D.CatKitchen.Stop ();
		yield return E.Break;
	}

	IEnumerator OptionMeow (IDialogOption option)
	{
		yield return C.Will.Say ("Meow!", 668);
		yield return C.Sound.Say ("Che pessimo accento!", 16);
		yield return C.Will.Say ("Cos... ?!", 756);
		SystemAudio.Pause ("CatPurrBG");
		SystemAudio.Play ("CatMeow");
		yield return C.Sound.Say ("Meow?", 15);
		SystemAudio.UnPause ("CatPurrBG");
		D.CatKitchen.Stop ();
		yield return E.Break;
	}
}
