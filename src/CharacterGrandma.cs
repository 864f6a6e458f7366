/*
 * Holds Grandma's location setup, her reading or writing state in the living room, and her
 * numbered joke and crossword routines. The two Move methods swap her between kitchen ironing and
 * living-room sitting, and each sets the same group of room, animation, collider and point values.
 * InitGrandmaStatus and UpdateGrandmaStatus read and change the private status field, which the
 * robbed and isWriting properties expose. CrackJoke and SayCWDefinition each step through six
 * scenes in turn and record every scene heard as one bit in a byte. The count of set bits in that
 * byte is the stat passed to Globals.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;
using UnityEngine;

// Character script for Grandma. Here you can add extra function for this
// character, which you can access from the game script or from other
// character scripts, by calling e.g.  C.Grandma.MyFunction()
public class CharacterGrandma : CharacterScript<CharacterGrandma>
{
	/// <summary>
	/// Both properties derive from the private status field, so they change only through
	/// UpdateGrandmaStatus.
	/// </summary>
	public bool robbed { get { return status == GrandmaStatus.eRobbed; } }
	public bool isWriting { get { return status == GrandmaStatus.eWriting; } }

	/// <summary>
	/// Puts Grandma at the ironing point and hides the kitchen Iron prop. MoveToLivingRoom shows
	/// the prop again, so the two methods must stay paired.
	/// </summary>
	public void MoveToKitchen ()
	{
		R.Kitchen.GetProp ("Iron").Hide ();
		C.Grandma.Room = R.Kitchen;
		C.Grandma.AnimPrefix = "Iron";
		C.Grandma.SetPosition (R.Kitchen.GetPoint ("GranmaIroningPos"));
		// Collider 1 belongs to the ironing pose and collider 0 to the living-room pose, so clicks
		// land on the sprite that is shown.
		C.Grandma.ClickableColliderId = 1;
		C.Grandma.WalkToPoint = new Vector2 (-68,-12);
		C.Grandma.LookAtPoint = new Vector2 (-7,18);

		// A baseline of -30 sorts her for the ironing spot. MoveToLivingRoom puts it back to 0.
		C.Grandma.Baseline = -30;
	}

	public void MoveToLivingRoom ()
	{
		R.Kitchen.GetProp ("Iron").Show (true);
		C.Grandma.Room = R.LivingRoom;
		C.Grandma.AnimPrefix = "";
		C.Grandma.SetPosition (R.LivingRoom.GetPoint ("GranmaIdlePos"));
		C.Grandma.ClickableColliderId = 0;
		C.Grandma.WalkToPoint = new Vector2 (34,-5);
		C.Grandma.LookAtPoint = new Vector2 (9,30);

		C.Grandma.Baseline = 0;
	}

	/// <summary>
	/// Picks the idle animation set from status. Robbed and reading both use "Read", and every
	/// other status uses "Write".
	/// </summary>
	public void InitGrandmaStatus ()
	{
		// In the kitchen the "Iron" prefix from MoveToKitchen must stay, so nothing is changed
		// there.
		if (C.Grandma.Room != R.LivingRoom) return;

		if (status == GrandmaStatus.eRobbed || status == GrandmaStatus.eReading)
			C.Grandma.AnimPrefix = "Read";
		else
			C.Grandma.AnimPrefix = "Write";
	}

	public void UpdateGrandmaStatus()
	{
		// Sets animations to be played if Will walks to Grandma while she is writing crossword in living room. Animations change state depending on the situation
		if (C.Grandma.Room != R.LivingRoom) return;
		// Before the fuse flag is set, and once she is robbed, the state stays as it is. eRobbed
		// is therefore final.
		if (!Globals.Flagged ("knowsFuseIsBroken")) return;
		if (status == GrandmaStatus.eRobbed) return;

		// After the pencil has ever been collected she becomes robbed, with no animation and no
		// prefix change.
		if (I.Pencil.EverCollected)
			status = GrandmaStatus.eRobbed;
		else if (status == GrandmaStatus.eReading)
		{
			C.Grandma.PlayAnimation ("PickPencilUp");
			C.Grandma.AnimPrefix = "Write";
			status = GrandmaStatus.eWriting;
		}
		else
		{
			// Any status other than reading, writing included, goes to reading. Each call
			// therefore toggles between the two states.
			C.Grandma.PlayAnimation ("PutPencilDown");
			C.Grandma.AnimPrefix = "Read";
			status = GrandmaStatus.eReading;
		}
	}

	/// <summary>
	/// Enables the table Pencil prop. PickPencilFromTable disables it again.
	/// </summary>
	public void PutPencilOnTable ()
	{
		R.LivingRoom.GetProp ("Pencil").Enable (true);
	}

	public void PickPencilFromTable ()
	{
		R.LivingRoom.GetProp ("Pencil").Disable ();
	}



	// Functions regarding jokes and definitions and respective achievements

	GrandmaStatus status;
	/// <summary>
	/// Counts up before each scene is chosen. Case 6 resets it to 0, so the sequence runs 1 to 6
	/// and then starts again at 1.
	/// </summary>
	int jokeNumber;
	int definitionNumber;
	/// <summary>
	/// Bit n is set once scene n has been heard. Scenes are numbered 1 to 6, so bit 0 and bit 7 are
	/// never set here.
	/// </summary>
	byte m_jokes;
	byte m_definitions;

	public IEnumerator CrackJoke ()
	{
		// The pre-increment gives 1 on the first call, because an int field starts at 0.
		switch (++jokeNumber)
		{
		case 1: 
			yield return C.Grandma.Say("Come chiami un cavallo quando scappa lontano?",21);
			yield return C.Will.Say ("Come?",490);
			yield return C.Grandma.Say("Equidistante! Haha!",22);
			yield return C.Will.Say("Santi numi...",491);
			// Setting scene 3, for example, ORs in 1<<3 = 8. Hearing scenes 1, 2 and then 1 again
			// leaves the byte at 6, so the count is 2: repeats don't raise the stat.
			CounterJokes = jokeNumber;
			Globals.SetStat ("S_JOKES", CounterJokes);
			Globals.SetStatDependentAchievement ("S_JOKES",CounterJokes);
			break;
		case 2: yield return C.Grandma.Say("Il dottore mi ha detto che diventerò sorda",23);
			yield return C.Will.Say ("Oh, nonna mi dispiace...",492);
			yield return C.Grandma.Say("Sì, è stato difficile per me sentirglielo dire...",24);
			yield return C.Will.Say ("...",493);
			yield return C.Grandma.Say("Hahaha!",25);
			CounterJokes = jokeNumber;
			Globals.SetStat ("S_JOKES", CounterJokes);
			Globals.SetStatDependentAchievement ("S_JOKES",CounterJokes);
			break;
		case 3: yield return C.Grandma.Say("Come fanno i poliziotti ad arrestare un vegano?",26);
			yield return C.Will.Say ("Non lo so...",494);
			yield return C.Grandma.Say("Lo SEDANO!",27);
			yield return C.Will.FourthWallDown ();
			yield return C.Will.Say ("Vorrei avere un'animazione per battermi una mano sulla fronte.",495);
			yield return C.Will.FourthWallUp ();
			CounterJokes = jokeNumber;
			Globals.SetStat ("S_JOKES", CounterJokes);
			Globals.SetStatDependentAchievement ("S_JOKES",CounterJokes);
			break;
		case 4: yield return C.Grandma.Say("Ho finito le battute che avevo in serbo.",28);
			yield return C.Will.Say ("Bene!",496);
			yield return C.Grandma.Say("Ora comincio con quelle in croato!",29);
			yield return C.Will.Say ("*groan*",497);
			CounterJokes = jokeNumber;
			Globals.SetStat ("S_JOKES", CounterJokes);
			Globals.SetStatDependentAchievement ("S_JOKES",CounterJokes);
			break;
		case 5: yield return C.Grandma.Say("Cosa serve a un maiale che va all'estero?",30);
			yield return C.Will.Say ("Cosa?",498);
			yield return C.Grandma.Say("Il passaporco!",31);
			yield return C.Will.Say ("Ha ha",499);
			yield return C.Will.Say ("... ha...",500);
			yield return C.Will.Say ("*sigh*",501);
			CounterJokes = jokeNumber;
			Globals.SetStat ("S_JOKES", CounterJokes);
			Globals.SetStatDependentAchievement ("S_JOKES",CounterJokes);
			break;
		case 6: yield return C.Grandma.Say("Come lo chiami un elfo che si fa un autoscatto?",32);
			yield return C.Will.Say ("Come?",502);
			yield return C.Grandma.Say("Un sELFO!",33);
			yield return C.Will.Say ("... heh, divertente...",503);
			yield return C.Will.Say ("*gurgle*",504);
			CounterJokes = jokeNumber;
			Globals.SetStat("S_JOKES",CounterJokes);
			Globals.SetStatDependentAchievement ("S_JOKES",CounterJokes);
			// The reset comes after the counter is stored, so scene 6 is still recorded as bit 6.
			jokeNumber = 0;
			break;
		default:
			break;
		}
		Debug.Log (CounterJokes);
		yield return E.Break;
	}
		
	public IEnumerator SayCWDefinition ()
	{
		// Steps through definitions 1 to 6 in the same way as CrackJoke, and case 6 resets the
		// number to 0.
		switch (++definitionNumber)
		{
		case 1: yield return C.Grandma.Say("Sembra uno spaghetto, ma non lo è.",34);
			yield return E.Wait (0.5f);
			// The result of the three-choice inline dialog is not read, so Will's next line is
			// always the text of the third choice.
			yield return E.WaitForInlineDialog (SystemText.Localize ("Un laccio?",196), SystemText.Localize ("Una stringa?",197), SystemText.Localize ("Un imPASTore!",198));
			yield return E.Wait (0.5f);
			yield return C.Will.Say ("Un imPASTore!",505);
			yield return C.Grandma.Say("Mh...",35);
			yield return C.Grandma.Say("Pare che ci stia!",36);
			// Marks definition bit n and pushes the count of distinct definitions to the
			// S_CROSSWORDS stat and its achievement.
			CounterDefinitions = definitionNumber;
			Globals.SetStat ("S_CROSSWORDS", CounterDefinitions);
			Globals.SetStatDependentAchievement ("S_CROSSWORDS",CounterDefinitions);
			break;
		case 2: yield return C.Grandma.Say("La città dalla quale provengono i migliori ninja.",37);
			yield return E.Wait (0.5f);
			yield return E.WaitForInlineDialog (SystemText.Localize ("Iga?",199), SystemText.Localize ("Koka?",200), SystemText.Localize ("Madrid!",201));
			yield return E.Wait (0.5f);
			yield return C.Will.Say("Madrid!",506);
			yield return C.Grandma.Say("Ma come può essere Madrid?!",38);
			yield return C.Will.Say("Hai mai sentito parlare di ninja spagnoli?",507);
			yield return C.Grandma.Say("Mai!",39);
			yield return C.Will.Say("Vedi! Devono essere i migliori!",508);
			yield return C.Grandma.Say("Hai ragione...",40);
			CounterDefinitions = definitionNumber;
			Globals.SetStat ("S_CROSSWORDS", CounterDefinitions);
			Globals.SetStatDependentAchievement ("S_CROSSWORDS",CounterDefinitions);
			break;
		case 3: yield return C.Grandma.Say("Gruppo di sacerdoti primitivi.",41);
			yield return E.Wait (0.5f);
			yield return E.WaitForInlineDialog (SystemText.Localize ("Sciamani?",202), SystemText.Localize ("Santoni?",203), SystemText.Localize ("Con-clave!",204));
			yield return E.Wait (0.5f);
			yield return C.Will.Say ("Con-clave!",509);
			yield return C.Grandma.Say("Con-clave.",42);
			yield return C.Grandma.Say("Funziona!",43);
			CounterDefinitions = definitionNumber;
			Globals.SetStat ("S_CROSSWORDS", CounterDefinitions);
			Globals.SetStatDependentAchievement ("S_CROSSWORDS",CounterDefinitions);
			break;
		case 4: yield return C.Grandma.Say("Focide dal temperamento feroce.",44);
			yield return E.Wait (0.5f);
			yield return E.WaitForInlineDialog (SystemText.Localize ("Leone marino?",205), SystemText.Localize ("Tricheco?",206), SystemText.Localize ("Focaccia!",207));
			yield return E.Wait (0.5f);
			yield return C.Will.Say("Focaccia!",510);
			yield return C.Grandma.Say("Sei sicuro?",45);
			yield return C.Will.Say("Al cento per cento!",511);
			yield return C.Grandma.Say("OK.",46);
			CounterDefinitions = definitionNumber;
			Globals.SetStat ("S_CROSSWORDS", CounterDefinitions);
			Globals.SetStatDependentAchievement ("S_CROSSWORDS",CounterDefinitions);
			break;
		case 5: yield return C.Grandma.Say("Appesantisce il cavaliere.",47);
			yield return E.Wait (0.5f);
			yield return E.WaitForInlineDialog (SystemText.Localize ("Armatura?",208), SystemText.Localize ("Scudo?",209), SystemText.Localize ("Peperonata!",210));
			yield return E.Wait (0.5f);
			yield return C.Will.Say("Peperonata!",512);
			yield return C.Grandma.Say("Perfetto! Ma come hai fatto a indovinare?",48);
			yield return C.Will.Say("Eh, ho una mente superiore...",513);
			yield return C.Grandma.Say("Tu?!",49);
			CounterDefinitions = definitionNumber;
			Globals.SetStat ("S_CROSSWORDS", CounterDefinitions);
			Globals.SetStatDependentAchievement ("S_CROSSWORDS",CounterDefinitions);
			break;
		case 6: yield return C.Grandma.Say("Un maggiordomo che prende la scossa.",50);
			yield return E.Wait (0.5f);
			yield return E.WaitForInlineDialog (SystemText.Localize ("Morto?",211), SystemText.Localize ("Bruciato?",212), SystemText.Localize ("Elettro-domestico!",213));
			yield return E.Wait (0.5f);
			yield return C.Will.Say("Elettro-domestico!",514);
			yield return C.Grandma.Say("Mi insospettisci, come sei diventato così intelligente tutto d'un colpo?",51);
			yield return C.Will.Say("Ho tirato a indovinare.",515);
			yield return C.Grandma.Say("Se lo dici tu...",52);
			CounterDefinitions = definitionNumber;
			Globals.SetStat ("S_CROSSWORDS", CounterDefinitions);
			Globals.SetStatDependentAchievement ("S_CROSSWORDS",CounterDefinitions);
			definitionNumber = 0;
			break;
		default:
			break;
		}
		Debug.Log (CounterDefinitions);
		yield return E.Break;
	}

	/// <summary>
	/// Counts set bits by adding the low bit and shifting right, eight times. For example,
	/// 0b01101000 gives 3.
	/// </summary>
	public int CountBits (byte b)
	{
		int counter = 0;
		for (int i=0; i<8; i++)
		{
			counter += b & 1;
			b >>= 1;
		}
		return counter;
	}

	public int CounterJokes
	{
		get { return CountBits (m_jokes); }
		// Adds only a bit, so the count never goes down. A value of 8 or more shifts out of the
		// byte and leaves it unchanged.
		set { m_jokes |= (byte)(1 << value); }
	}

	public int CounterDefinitions
	{
		get { return CountBits (m_definitions); }
		set { m_definitions |= (byte)(1 << value); }
	}

	// triggered when clicking on the character based on new verb
	IEnumerator OnInteract()
	{
		if (E.VerbIsPush) yield return C.Will.Say("Non saprei, mi pare si stia rilassando... non vorrei essere troppo pressante!", 740);
		else if (E.VerbIsPull) yield return C.Will.Say("Non vorrei andarmi a cercare una battuta \"Tira il dito...\"",741);
		else if (E.VerbIsOpen) yield return C.Will.Say("Non mi pare una bella cosa da fare a una persona, tantomeno a un parente!",742);
		else if (E.VerbIsClose) yield return C.Will.Say("Una volta ho chiuso la nonna in un ripostiglio per errore. Mi fanno ancora male le natiche...",743);
		yield return E.Break;
	}
}
