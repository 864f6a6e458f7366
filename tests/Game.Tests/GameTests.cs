/*
 * Plays short command routes through Play and checks the printed story lines, room changes and
 * lists. GameTests covers the main jobs of the console start, and RuleTests the rules behind them.
 * Room changes appear as lines starting with ==, and each typed command is echoed as a line
 * starting with >, which Play.After uses to cut the output.
 */
using Xunit;

/// <summary>The jobs of the console start: a new game, items, dialogs, fallbacks, the whole route.</summary>
public class GameTests
{
	/// <summary>
	/// Play.ToKitchen plus one walk into the living room, used by the dialog test.
	/// </summary>
	static readonly string[] ToLivingRoom = Play.ToKitchen.Append("walkto LivingRoomArchway").ToArray();

	[Fact]
	public void NewGameReachesTheKitchen()
	{
		string output = Play.Run(Play.ToKitchen.Append("look").ToArray());
		Assert.Contains("== Splash\n== Title\n", output);
		Assert.Contains("== WillRoom\nWill: Aaah, un'altra oziosa mattinata è passata...", output);
		Assert.Contains("Room: Kitchen", Play.After(output, "look"));
	}

	[Fact]
	public void AnItemIsPickedUpAndUsed()
	{
		string output = Play.Run("click New", "open ClosetClosed", "pickup Clothes", "use Mothballs", "look");
		Assert.Contains("Will: WOW! Ho trovato delle caramelle nella tasca di questo vecchio maglione!", Play.After(output, "pickup Clothes"));
		Assert.Contains("Will: Caramelle gusto... canfora...", Play.After(output, "use Mothballs"));
		Assert.Contains("Inventory: Mothballs\n", Play.After(output, "look"));
	}

	[Fact]
	public void ADialogOptionIsChosen()
	{
		string output = Play.Run(ToLivingRoom.Concat(new[] { "talkto Grandma", "option 2", "option 1", "option 4" }).ToArray());
		// Dialog options print as indented numbered lines naming each option's id.
		Assert.Contains("  1. WAYD\n  2. Tshirt\n  3. Bye\n", Play.After(output, "talkto Grandma"));
		Assert.Contains("Will: Sai dov'è la mia maglietta heavy metal?", Play.After(output, "option 2"));
		// The subtree switches the parent's options, then goes back to it.
		Assert.Contains("  1. WAYD\n  2. IronTshirt\n  3. WheresGen\n  4. Bye\n", Play.After(output, "option 1"));
		Assert.Contains("Grandma: Va bene.", Play.After(output, "option 4"));
	}

	[Fact]
	public void AnUnhandledVerbIsAnsweredByTheFallbackLines()
	{
		string pull = Play.After(Play.Run("click New", "pull Sock"), "pull Sock");
		// Passes if any one of the five fallback lines follows the pull, so the test holds
		// whichever line is chosen.
		Assert.Contains(new[] { "Non posso tirarlo.", "Non posso muoverlo.", "Sta bene dove sta.", "Mi sembra al suo posto.", "Meglio non spostarlo." }, line => pull.Contains("Will: " + line));
	}

	[Fact]
	public void TheWalkthroughPlaysToTheStatsAndRestarts()
	{
		// Walkthrough.txt is read from the test output folder and played in full in a single run.
		string output = Play.Run(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Walkthrough.txt")));
		Assert.Contains("Grandma: Leggerò le barzellette allora...", output);
		// Jokes heard in the living room switch the kitchen dialog's Joke option on.
		Assert.Contains("Will: Hey, nonna!\n  1. IronWorking\n  2. Joke\n  3. Bye\n", output);
		Assert.Contains("== Alleyway\n", output);
		Assert.Contains("== Credits\n== LivingRoom\nGrandpa: Rooonfff... Zzzzz...", output);
		Assert.Contains("[Stats] Tempo impiegato: 0 ore e 0 minuti\n", output);
		Assert.Contains("Colpi sparati: 1\n", output);
		Assert.Contains("Achievement unlocked: A_ADVENTURER\n", output);
		Assert.Contains("[Window] Dita bruciate: 1 di 10\n", Play.After(output, "click StatsBtnYes"));
		// After the credits and the stats window, OKBtn leads back through Splash to Title, which
		// the final look confirms.
		Assert.Contains("== Splash\n== Title\n", Play.After(output, "click OKBtn"));
		Assert.Contains("Room: Title", Play.After(output, "look"));
	}
}

/// <summary>The rules the jobs rest on: handled events, look counts, visits, start state, option state.</summary>
public class RuleTests
{
	[Fact]
	public void AHandlerThatYieldsNothingBlockingLeavesTheEventToTheFallback()
	{
		// The pants' own handler answers only Pull: Use falls to UnhandledInteract, which selects the item.
		string output = Play.Run("click New", "pickup Pants", "use Pants", "pull Pants");
		Assert.Contains("Verb: Usa Pants con\n", Play.After(output, "use Pants"));
		Assert.Contains("Will: Disfarle a mani nude? Ci vorrebbe un'eternità!", Play.After(output, "pull Pants"));
	}

	[Fact]
	public void FirstLookAndLookCountAdvanceAfterTheLookHandler()
	{
		string output = Play.Run("click New", "lookat Book1", "lookat Book1", "lookat Poster", "lookat Poster");
		// The second look at the same book is no longer its first look, so it counts no book.
		Assert.Single(output.Split('\n'), line => line.StartsWith("S_BOOKS: "));
		Assert.Contains("S_BOOKS: 1 / 40", output);
		Assert.Contains("Will: Invidio la fierezza con cui brandisce quella spada!", Play.After(output, "lookat Poster"));
	}

	[Fact]
	public void ARoomPlaysItsFirstVisitOnlyOnce()
	{
		// The route goes down to Entrance and back up, so WillRoom is entered a second time.
		string output = Play.Run("click New", "open DoorClosed", "walkto DoorOpen", "walkto Upstairs");
		string back = Play.After(output, "walkto Upstairs");
		Assert.Contains("== WillRoom\n", back);
		Assert.DoesNotContain("Aaah, un'altra oziosa mattinata", back);
	}

	[Fact]
	public void WhatTheScriptsRevealLaterStartsHidden()
	{
		string output = Play.Run("click New", "walkto DoorOpen", "look", "open DoorClosed", "look");
		// Everything printed before the door is opened: walking to DoorOpen fails, and the look
		// does not list it.
		string closed = output.Substring(0, output.IndexOf("> open DoorClosed\n", StringComparison.Ordinal));
		Assert.Contains("(there is no DoorOpen here)", closed);
		Assert.DoesNotContain("== Entrance", closed);
		Assert.DoesNotContain("DoorOpen", Play.After(closed, "look"));
		// The last look, after opening, lists DoorOpen between other names.
		Assert.Contains(", DoorOpen,", Play.After(output, "look"));
	}

	[Fact]
	public void AnOptionCountsAsUsedOnlyOnceChosen()
	{
		var toEntrance = Play.ToKitchen.Concat(new[] { "walkto LivingRoomArchway", "talkto Grandma", "option 2", "option 1" }).ToArray();
		// toEntrance ends inside the subtree opened by option 2 and then option 1. This run leaves
		// with option 4 without choosing the other options, and Downstairs does not lead to the
		// basement.
		string before = Play.Run(toEntrance.Concat(new[] { "option 4", "walkto KitchenArchway", "walkto EntranceArchway", "walkto Downstairs" }).ToArray());
		Assert.DoesNotContain("== Basement", Play.After(before, "walkto Downstairs"));
		// Choosing option 3 and then option 5 before the same walk does lead to the basement.
		string after = Play.Run(toEntrance.Concat(new[] { "option 3", "option 5", "walkto KitchenArchway", "walkto EntranceArchway", "walkto Downstairs" }).ToArray());
		Assert.Contains("== Basement", Play.After(after, "walkto Downstairs"));
	}
}
