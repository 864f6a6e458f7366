using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays typed commands through the console start, each run with a save folder of its own.</summary>
public static class Play
{
	public static string NewSaveDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	public static string RunIn(string saveDir, params string[] commands)
	{
		var output = new StringWriter();
		Program.Run(new StringReader(string.Join("\n", commands)), output, new[] { "--save-dir", saveDir });
		return output.ToString();
	}

	public static string Run(params string[] commands) { return RunIn(NewSaveDir(), commands); }

	/// <summary>What the game printed after the last command.</summary>
	public static string After(string output, string command)
	{
		int at = output.LastIndexOf("> " + command + "\n", StringComparison.Ordinal);
		Assert.True(at >= 0, "command not played: " + command);
		return output.Substring(at);
	}

	public static readonly string[] ToKitchen = { "click New", "pickup Sling", "open DoorClosed", "walkto DoorOpen", "walkto KitchenArchway" };
}
