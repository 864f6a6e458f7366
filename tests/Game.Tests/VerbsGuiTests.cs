/*
 * Drives the Verbs GUI through typed commands (sound, save, quit, use) and checks both the printed
 * lines and the files left in the save folder. One test opens the prompt from code instead.
 */
using Xunit;

/// <summary>The Verbs GUI's buttons and the quit prompt.</summary>
public class VerbsGuiTests
{
	[Fact]
	public void SoundStepsTheVolumeAndTheSettingIsKept()
	{
		string dir = Play.NewSaveDir();
		Play.RunIn(dir, "click New", "sound");
		Assert.Contains("\"Volume\":0,", File.ReadAllText(Path.Combine(dir, "Settings.json")));
		Play.RunIn(dir, "click New", "sound");
		// The second start loads Volume 0 from Settings.json, so its step gives 0.5.
		Assert.Contains("\"Volume\":0.5,", File.ReadAllText(Path.Combine(dir, "Settings.json")));
	}

	[Fact]
	public void SaveShowsContinueOnTheNextStart()
	{
		string dir = Play.NewSaveDir();
		Assert.Contains("Partita salvata!", Play.RunIn(dir, "click New", "save"));
		Assert.Contains("Continue", Play.After(Play.RunIn(dir, "look"), "look"));
	}

	[Fact]
	public void QuitAsksFirstAndYesSavesAndEnds()
	{
		string dir = Play.NewSaveDir();
		string output = Play.RunIn(dir, "click New", "quit", "no", "pickup Sling", "quit", "yes", "look");
		Assert.Contains("Sicuro/a di voler uscire? (il gioco verrà salvato)\n  yes: Si, basta!\n  no: No, resto!\n", Play.After(output, "quit"));
		Assert.Contains("> pickup Sling\n", output);
		// Answering yes ends the run, so the last look is never echoed.
		Assert.DoesNotContain("> look", output);
		Assert.Contains("SaveOnQuit", File.ReadAllText(Path.Combine(dir, "Save1.json")));
	}

	[Fact]
	public void AScriptCanShowThePrompt()
	{
		// Only sets up a game: the prompt is then shown from code on the game that PowerQuest.Get
		// still returns.
		Play.Run("click New");
		Prompt.Show("Pronto?", "Si");
		var prompt = (PowerTools.Quest.Gui)PowerTools.Quest.PowerQuest.Get.GetGui("Prompt");
		Assert.True(prompt.Visible && prompt.Clickable && !prompt.GetControl("Cancel").Visible);
		Assert.Equal("Pronto?", prompt.GetControl("Text").Text);
	}

	[Fact]
	public void AVerbButtonChangesTheVerbLine()
	{
		string output = Play.Run("click New", "pickup Pants", "use Pants");
		Assert.Contains("Verb: Usa Pants con\n", Play.After(output, "use Pants"));
	}

	[Fact]
	public void ThePanelTakesNoClicksWhileHiddenOrInADialog()
	{
		string dir = Play.NewSaveDir();
		// One save before the new game and one while talking to Grandma; neither may write slot 1.
		string output = Play.RunIn(dir, Play.ToKitchen.Concat(new[] { "walkto LivingRoomArchway", "talkto Grandma", "save" }).Prepend("save").ToArray());
		Assert.DoesNotContain("Partita salvata!", output);
		Assert.False(File.Exists(Path.Combine(dir, "Save1.json")));
	}
}
