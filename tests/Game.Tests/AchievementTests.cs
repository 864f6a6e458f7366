/*
 * Checks achievement and stat unlocks by playing command lists through Play and reading the
 * printed lines or the StoreStats.json cache in the save folder. One test reuses a folder across
 * two starts to see which values survive a new game.
 */
using Xunit;

/// <summary>Stats and achievements on the store's stand-in.</summary>
public class AchievementTests
{
	static readonly string[] CheatCode = { "key UpArrow", "key UpArrow", "key DownArrow", "key DownArrow", "key LeftArrow", "key RightArrow", "key LeftArrow", "key RightArrow", "key B", "key A" };

	[Fact]
	public void TheCheatCodeUnlocksTheCheaterOnce()
	{
		// Entering the code twice after a new game must still give exactly one unlock line.
		string output = Play.Run(CheatCode.Concat(CheatCode).Prepend("click New").ToArray());
		Assert.Contains("Will: Per il potere di Grayskull!", output);
		Assert.Single(output.Split('\n'), line => line == "Achievement unlocked: A_CHEATER");
	}

	[Fact]
	public void TheSixthDistinctJokeUnlocksTheJoker()
	{
		var route = new List<string>(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Walkthrough.txt")).TakeWhile(l => l != "use Slingshot on RubberBand"));
		route.AddRange(new[] { "walkto Upstairs", "walkto KitchenArchway", "walkto LivingRoomArchway" });
		for (int i = 0; i < 15; i++) route.AddRange(new[] { "wait 5", "use PencilNoLead on Pencil" });
		route.Add("talkto Grandma");
		for (int i = 0; i < 7; i++) route.Add("option 1");
		string output = Play.Run(route.ToArray());
		string[] lines = output.Split('\n');
		int joker = Array.IndexOf(lines, "Achievement unlocked: A_JOKER");
		Assert.True(joker > 0);
		int talk = Array.LastIndexOf(lines, "> talkto Grandma");
		// Counts the option 1 commands between the last talk with Grandma and the unlock line, so
		// the unlock must land on the sixth of the seven.
		Assert.Equal(6, lines.Skip(talk).Take(joker - talk).Count(l => l == "> option 1"));
	}

	[Fact]
	public void ANewGameResetsThePerRunStatsAndKeepsTheAchievements()
	{
		string dir = Play.NewSaveDir();
		Play.RunIn(dir, CheatCode.Prepend("click New").Append("pickup Sling").Append("pull Slingshot").ToArray());
		Assert.Contains("\"S_EYES\":1", File.ReadAllText(Path.Combine(dir, "StoreStats.json")));
		Play.RunIn(dir, "click New");
		string cache = File.ReadAllText(Path.Combine(dir, "StoreStats.json"));
		// The second start in the same folder, with a new game, sets S_EYES back to 0 while
		// A_CHEATER stays in the cache.
		Assert.Contains("\"S_EYES\":0", cache);
		Assert.Contains("\"A_CHEATER\"", cache);
	}

	[Fact]
	public void AStatBelowItsTotalAndAComboWithAPartMissingUnlockNothing()
	{
		string output = Play.Run("click New", "pickup Sling", "pull Slingshot", "pull Slingshot");
		Assert.DoesNotContain("Achievement unlocked", output.Substring(0, output.LastIndexOf("> pull Slingshot")));
		Assert.Contains("Achievement unlocked: A_DMG_NOEYES\n", Play.After(output, "pull Slingshot"));
		Assert.DoesNotContain("A_HIGHLANDER", output);
	}
}
