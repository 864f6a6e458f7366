using Xunit;

/// <summary>The jobs of the console start: a new game, items, dialogs, fallbacks, the cheat code.</summary>
public class GameTests
{
	[Fact]
	public void NewGameReachesTheKitchen()
	{
		string output = Play.Run(Play.ToKitchen.Append("look").ToArray());
		Assert.Contains("== Splash\n== Title\n", output);
		Assert.Contains("== WillRoom\nWill: Aaah, un'altra oziosa mattinata è passata...", output);
		Assert.Contains("Room: Kitchen", Play.After(output, "look"));
	}
}
