// Stand-in for the host program (the Unity player): a console start that plays the game from
// typed commands, one a line, and prints what the game says and displays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PowerTools.Quest;
using UnityEngine;

/// <summary>
/// Plays the game from text: Run reads one command per line, echoes it, and Execute turns it into
/// one of these: a prompt answer, a dialog option, a wait, a key, a panel button, a click, or a
/// verb with one or two targets. Most commands end in RunUntilIdle, which steps frames until the
/// game waits for the player or MaxFrames is reached. RunUntilIdle then prints any new prompt, a
/// changed verb line and the changed texts on props. A restart or restore requested during a frame
/// replaces the game with a new one from StartGame, so every caller keeps the game it gets back.
/// Settings are saved when input ends or Quit is requested.
/// </summary>
public static class Program
{
	const int MaxFrames = 200000;
	static readonly string[] s_verbs = { "walkto", "give", "pickup", "use", "open", "lookat", "push", "close", "talkto", "pull" };

	public static int Main(string[] args)
	{
		return Run(Console.In, Console.Out, args);
	}

	/// <summary>Starts the game at its first room and plays the commands until the end of input or Quit.</summary>
	public static int Run(TextReader input, TextWriter output, string[] args)
	{
		Debug.isDebugBuild = args.Contains("--development");
		int dir = Array.IndexOf(args, "--save-dir");
		PowerQuest.SaveDirectory = dir >= 0 && dir + 1 < args.Length ? args[dir + 1] : null;
		Application.QuitRequested = false;
		Input.Down.Clear();
		Time.time = 0;
		s_promptPrinted = false;
		s_verbLine = null;
		var game = StartGame(output);
		string line;
		while (!Application.QuitRequested && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			output.WriteLine("> " + line);
			game = Execute(game, line, output);
		}
		// The settings are kept when the program ends.
		game.SaveSettings();
		return 0;
	}

	/// <summary>A new game, as at launch; a restart keeps the settings, a restore then puts a saved game on it.</summary>
	static PowerQuest StartGame(TextWriter output, QuestSettings settings = null, int restoreSlot = 0)
	{
		var game = new PowerQuest(GameData.Load()) { Out = output };
		if (settings != null) game.Settings.CopyFrom(settings); else game.LoadSettings();
		game.CreateComponents();
		PowerQuest.CallVoid(game.GlobalScriptObject, "OnGameStart");
		if (restoreSlot > 0) game.ApplySave(restoreSlot);
		else game.ChangeRoomBG(game.GetRoom(game.Data.firstRoom));
		return RunUntilIdle(game, output);
	}

	/// <summary>Runs frames while the game is blocked, until it waits for the player again.</summary>
	static PowerQuest RunUntilIdle(PowerQuest game, TextWriter output, int frames = 1, bool mouseLeaves = false)
	{
		for (int n = 0; !Application.QuitRequested && (n < frames || (game.Busy && !game.WaitingForPlayer)) && n < MaxFrames; n++)
		{
			game.Frame();
			Input.Down.Clear();
			Input.MouseDown = false;
			if (game.RestartRequested || game.RestoreRequested > 0) game = StartGame(output, game.Settings, game.RestoreRequested);
		}
		if (mouseLeaves)
		{
			// The mouse leaves what it clicked, and the panel shows the verb line anew.
			game.SetMouseOver(null);
			if (game.VerbsComponent != null) PowerQuest.CallVoid(game.VerbsComponent, "Update");
		}
		if (game.PromptShown && !s_promptPrinted)
		{
			var prompt = (Gui)game.GetGui("Prompt");
			output.WriteLine(prompt.GetControl("Text").Text);
			output.WriteLine("  yes: " + prompt.GetControl("Ok").Text);
			if (prompt.GetControl("Cancel").Visible) output.WriteLine("  no: " + prompt.GetControl("Cancel").Text);
		}
		s_promptPrinted = game.PromptShown;
		if (game.VerbLine != null && game.VerbLine != s_verbLine) output.WriteLine("Verb: " + (s_verbLine = game.VerbLine));
		foreach (var prop in ((Room)game.GetCurrentRoom()).Props.Values.Where(p => p.HasInstance && p.Visible))
			foreach (var child in prop.Instance.transform.Children)
			{
				var text = child.GetComponent<QuestText>();
				if (text != null && text.Changed) { output.WriteLine("[" + prop.ScriptName + "] " + text.text); text.Changed = false; }
			}
		return game;
	}

	static bool s_promptPrinted;
	static string s_verbLine;

	static PowerQuest Execute(PowerQuest game, string line, TextWriter output)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string cmd = words[0].ToLowerInvariant();
		string rest = string.Join(" ", words.Skip(1));
		if (game.PromptShown && (cmd == "yes" || cmd == "no"))
		{
			var prompt = (Gui)game.GetGui("Prompt");
			PowerQuest.CallVoid(prompt.Script, cmd == "yes" ? "OnClickOk" : "OnClickCancel", prompt.GetControl(cmd == "yes" ? "Ok" : "Cancel"));
			return RunUntilIdle(game, output);
		}
		if (game.WaitingForPlayer && cmd != "option" && cmd != "look")
		{
			output.WriteLine("(choose an option first)");
			return game;
		}
		switch (cmd)
		{
		case "look":
			Look(game, output);
			return game;
		case "option":
			if (!int.TryParse(rest, out int n) || !game.ChooseOption(n)) { output.WriteLine("(no such option)"); return game; }
			return RunUntilIdle(game, output);
		case "wait":
			float seconds = float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s) ? s : 1;
			return RunUntilIdle(game, output, Math.Max(1, (int)(seconds / Time.Step)));
		case "key":
			if (!Enum.TryParse(rest, true, out KeyCode key)) { output.WriteLine("(no such key)"); return game; }
			Input.Down.Add(key);
			return RunUntilIdle(game, output);
		case "save":
		case "sound":
		case "quit":
			if (PanelTakesClicks(game)) PowerQuest.CallVoid(game.VerbsComponent, cmd == "save" ? "OnBtnSave" : cmd == "sound" ? "OnBtnSound" : "OnBtnQuit");
			return RunUntilIdle(game, output);
		case "click":
		case "rclick":
			return Click(game, rest, cmd == "click", output);
		}
		int verb = Array.IndexOf(s_verbs, cmd);
		if (verb < 0) { output.WriteLine("(unknown command)"); return game; }
		string target = rest;
		string joint = verb == (int)eVerb.Give ? " to " : " on ";
		int at = rest.IndexOf(joint, StringComparison.OrdinalIgnoreCase);
		PressVerb(game, (eVerb)verb);
		if ((verb == (int)eVerb.Use || verb == (int)eVerb.Give) && at > 0)
		{
			game = Click(game, rest.Substring(0, at), true, output, true);
			target = rest.Substring(at + joint.Length);
		}
		return Click(game, target, true, output);
	}

	/// <summary>While the Verbs GUI is hidden or not clickable, as on the title, the panel takes no clicks.</summary>
	static bool PanelTakesClicks(PowerQuest game)
	{
		var verbs = game.GetGui("Verbs");
		return game.VerbsComponent != null && verbs.Visible && verbs.Clickable;
	}

	static void PressVerb(PowerQuest game, eVerb verb)
	{
		if (PanelTakesClicks(game)) game.VerbsComponent.OnVerbClick(verb.ToString());
	}

	static PowerQuest Click(PowerQuest game, string name, bool left, TextWriter output, bool item = false)
	{
		IQuestClickable target = null;
		if (name.Length > 0 && (target = Find(game, name.Trim(), item)) == null)
		{
			output.WriteLine("(there is no " + name.Trim() + " here)");
			return game;
		}
		if (game.GetBlocked()) { output.WriteLine("(busy)"); return game; }
		game.Click(target, left, !left);
		return RunUntilIdle(game, output, 1, true);
	}

	/// <summary>The clickable of that name in the room, or in the player's inventory.</summary>
	static IQuestClickable Find(PowerQuest game, string name, bool item)
	{
		return Clickables(game).OrderBy(c => item && c is Inventory ? 0 : 1).FirstOrDefault(c => string.Equals(c.ScriptName, name, StringComparison.OrdinalIgnoreCase));
	}

	static IEnumerable<QuestClickable> Clickables(PowerQuest game)
	{
		var room = (Room)game.GetCurrentRoom();
		return room.Props.Values.Cast<QuestClickable>().Concat(room.Hotspots.Values).Concat(game.Characters).Where(c => c.IsClickable)
			.Concat(game.GetPlayerData().Items.Select(kv => kv.Key));
	}

	static void Look(PowerQuest game, TextWriter output)
	{
		var room = (Room)game.GetCurrentRoom();
		output.WriteLine("Room: " + room.ScriptName);
		output.WriteLine("You see: " + string.Join(", ", Clickables(game).Where(c => !(c is Inventory)).Select(c => c.ScriptName)));
		output.WriteLine("Inventory: " + string.Join(", ", game.GetPlayerData().Items.Select(kv => kv.Key.ScriptName + (kv.Value > 1 ? " x" + kv.Value : ""))));
		output.WriteLine("Verb: " + game.GetVerbDescription());
	}
}
