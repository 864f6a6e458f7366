/*
 * Checks what outlives a run by starting the program twice on the same save folder: the first run
 * saves or changes something, and the second looks at the title or continues. Some tests read
 * Save1.json or Stats.dat directly.
 */
using Xunit;

/// <summary>Saved games, settings and the local stats file, across starts of the program.</summary>
public class SaveTests
{
	[Fact]
	public void ContinueRestoresTheSavedRoomItemsAndFlags()
	{
		string dir = Play.NewSaveDir();
		Play.RunIn(dir, "click New", "pickup Sling", "open ClosetClosed", "pickup Clothes", "use Mothballs", "open DoorClosed", "walkto DoorOpen", "save");
		string output = Play.RunIn(dir, "look", "click Continue", "look", "walkto Upstairs", "use Mothballs");
		// Takes only the output before Continue is clicked, where the title lists Continue among
		// its buttons.
		Assert.Contains("You see: New, Continue,", output.Split("> click Continue")[0]);
		Assert.Contains("Room: Entrance", Play.After(output, "look"));
		Assert.Contains("Inventory: Slingshot, Mothballs\n", Play.After(output, "look"));
		// Already eaten: the flag came back with the save.
		Assert.DoesNotContain("Caramelle gusto... canfora...", Play.After(output, "use Mothballs"));
	}

	[Fact]
	public void TheLanguageChosenOnTheTitleIsKept()
	{
		string dir = Play.NewSaveDir();
		Assert.Contains("[Language] Italiano", Play.After(Play.RunIn(dir, "click BtnLangNext"), "click BtnLangNext"));
		Assert.Contains("[Language] Italiano", Play.RunIn(dir, "look"));
	}

	[Fact]
	public void ABookReadIsInTheStatsFileAfterTheNextStart()
	{
		string dir = Play.NewSaveDir();
		Play.RunIn(dir, "click New", "lookat Book2");
		Play.RunIn(dir, "click New", "lookat Book3");
		string stats = File.ReadAllText(Path.Combine(dir, "Stats.dat"));
		// Both values are present after the second start, so the first run's entry was kept.
		Assert.Contains("<int>36</int>", stats);
		Assert.Contains("<int>37</int>", stats);
	}

	[Fact]
	public void NoSaveMeansNoContinue()
	{
		Assert.DoesNotContain("Continue", Play.After(Play.Run("look"), "look"));
	}

	[Fact]
	public void AFieldThatIsNotPlainDataIsNotSaved()
	{
		string dir = Play.NewSaveDir();
		Play.RunIn(dir, "click New", "save");
		string save = File.ReadAllText(Path.Combine(dir, "Save1.json"));
		Assert.Contains("\"GlobalScript.CounterGameTime\"", save);
		Assert.Contains("\"GlobalScript.flags\"", save);
		// Saved keys have the form Type.field, and Capture writes only fields whose type IsPlain
		// accepts, so these two must not appear.
		Assert.DoesNotContain("GlobalScript.WallClock", save);
		Assert.DoesNotContain("GlobalScript.LGD", save);
	}
}
