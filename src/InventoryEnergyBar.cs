/*
 * Energy bar reactions. Looking at it reads the wrapper, and on the first look it plays a cutscene
 * of the small-print warnings. Using it counts one more bar eaten, plays the eating animation and
 * has Will say one of eight rotating complaints. It then passes the eaten count to a stat and to
 * the achievement checks. Other verbs, and using items on the bar, do nothing beyond E.Break.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class InventoryEnergyBar : InventoryScript<InventoryEnergyBar> {
	IEnumerator OnLookAtInventory ( IInventory thisItem ) {
		yield return C.Will.Say ( "'ZeroLess - L'unica barretta ipocalorica succhiaenergia a calorie NEGATIVE!'", 525 );
		// FirstLook gates the long cutscene, so later looks only read the wrapper headline.
		if ( I.EnergyBar.FirstLook ) {
			// The warning lines between StartCutscene and EndCutscene form the cutscene. The
			// closing remarks after EndCutscene play outside it.
			E.StartCutscene();
			yield return C.Will.Say ( "'Perdi peso strafogandoti di più!'", 526 );
			yield return C.Will.Say ( "C'è un'avvertenza scritta in piccolo:", 527 );
			yield return C.Will.Say ( "'* L'aspetto del prodotto potrebbe differire radicalmente da quello riportato sulla confezione.'", 528 );
			yield return C.Will.Say ( "'L'assenza di gusto, odore e colore sono caratteristiche del prodotto.'", 529 );
			yield return C.Will.Say ( "'Il consumo eccessivo di questo prodotto potrebbe avere effetti indesiderati frequentemente ad esito fatale.'", 530 );
			yield return C.Will.Say ( "'ZeroInc non si assume alcuna responsabilità.'", 531 );
			yield return E.WaitSkip ( 0.5f );
			E.EndCutscene();
			yield return C.Will.Say ( "Mmmh, tutto un programma...", 532 );
			yield return C.Player.FaceDown ( false );
			yield return C.Will.Say ( "?", 533 );
		}
		yield return E.Break;
	}
	
	IEnumerator OnInteractInventory ( IInventory thisItem ) {
		// The array is rebuilt on each call through SystemText.Localize, and the order of its
		// eight entries sets the rotation used below.
		string[] energyBarComments = {
			SystemText.Localize ( "Adesso mi è venuta una gran fame!", 223 ),
			SystemText.Localize ( "Ho una crisi ipoglicemica!", 224 ),
			SystemText.Localize ( "Mi sento svenire!", 225 ),
			SystemText.Localize ( "Le forze mi abbandonano!", 226 ),
			SystemText.Localize ( "Sto per cadere in deliquio!", 227 ),
			SystemText.Localize ( "Avverto una sensazione di capogiro!", 228 ),
			SystemText.Localize ( "Mi sento prosciugato di ogni energia!", 229 ),
			SystemText.Localize ( "Accorruomo! Qualcuno mi sorregga!", 230 ),
		};
		if ( E.VerbIsUse ) {
			// This bar is counted before the stat updates below read CounterBarsEaten, so after
			// the first bar the count they see is already 1.
			E.Occurrence ( "CounterBarsEaten" );
			yield return C.Player.PlayAnimation ( "EatNrgBar" );
			yield return C.Player.FaceDown ( false );
			// Taking the occurrence count modulo Length wraps it into 0..7, so uses eight apart
			// pick the same entry; for example, the first and ninth uses say the same comment.
			yield return C.Will.Say ( energyBarComments[E.Occurrence("useEnergyBar")%energyBarComments.Length], -1 );
			// The achievement needs the MothballsEaten flag, which is set outside this method,
			// together with a positive bar count.
			if ( Globals.Flagged("MothballsEaten") && E.GetOccurrenceCount("CounterBarsEaten") > 0 )
				Globals.SetAchievement ( "A_MALNUTRITION", true );
			// The stat and the stat-dependent achievement check both receive the total bars eaten,
			// and SetAchievementHighlander runs after both.
			Globals.SetStat ( "S_HYPO", E.GetOccurrenceCount("CounterBarsEaten"), true );
			Globals.SetStatDependentAchievement ( "S_HYPO", E.GetOccurrenceCount("CounterBarsEaten") );
			Globals.SetAchievementHighlander();
		}
		yield return E.Break;
	}
	
	IEnumerator OnUseInvInventory ( IInventory thisItem, IInventory item ) { yield return E.Break; }
}
