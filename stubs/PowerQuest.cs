// Stand-in for the PowerQuest adventure framework's engine (PowerTools.Quest.PowerQuest).
// It builds the game from the project's script classes and the data file, finds handlers by
// name, runs them as coroutines on a fixed-step game clock and prints what a renderer would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace PowerTools
{
	public class Singleton<T> : MonoBehaviour where T : class
	{
		public static T Get { get; protected set; }
	}

	public static class VectorExtensions
	{
		public static Vector3 WithZ(this Vector3 v, float z) { return new Vector3(v.x, v.y, z); }
	}
}

namespace PowerTools.Quest
{
	/// <summary>Runs one coroutine and the ones it yields, and tells whether it yielded anything blocking.</summary>
	public class CoroutineRunner
	{
		internal static readonly object BreakMark = new YieldInstruction();
		internal static readonly object ConsumeMark = new YieldInstruction();
		internal class WaitFor : YieldInstruction { public Func<bool> Waiting; }

		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		Func<bool> m_waiting;
		public bool Done { get; private set; }
		public bool Handled { get; private set; }
		public CoroutineRunner(IEnumerator routine) { if (routine != null) m_stack.Push(routine); }

		public bool Step()
		{
			while (!Done)
			{
				if (m_waiting != null)
				{
					if (m_waiting()) return false;
					m_waiting = null;
				}
				if (m_stack.Count == 0) { Done = true; break; }
				var top = m_stack.Peek();
				if (!top.MoveNext()) { m_stack.Pop(); continue; }
				object v = top.Current;
				if (v == BreakMark) continue;
				if (v == ConsumeMark) { Handled = true; continue; }
				if (v is IEnumerator nested) { m_stack.Push(nested); continue; }
				Handled = true;
				if (v is Coroutine co) m_waiting = () => !co.Done;
				else if (v is WaitFor w) m_waiting = w.Waiting;
				else if (v == null) { int frame = PowerQuest.Get.FrameCount; m_waiting = () => PowerQuest.Get.FrameCount == frame; }
			}
			return true;
		}
	}

	/// <summary>The facts from the editor's assets that the game needs, read from GameData.json.</summary>
	public partial class GameData
	{
		public string player { get; set; }
		public string firstRoom { get; set; }
		public Dictionary<string, string> characterRooms { get; set; }
		public string[] unclickableCharacters { get; set; }
		public string[] languages { get; set; }
		public Dictionary<string, string[]> dialogOptions { get; set; }
		public Dictionary<string, string[]> hiddenProps { get; set; }
		public string[] verbNames { get; set; }
		public string verbWith { get; set; }
		public string verbTo { get; set; }

		public static GameData Load()
		{
			string path = Path.Combine(AppContext.BaseDirectory, "GameData.json");
			return System.Text.Json.JsonSerializer.Deserialize<GameData>(File.ReadAllText(path));
		}
	}

	public class QuestSettings
	{
		internal LanguageData[] Languages;
		public float Volume { get; set; } = 1f;
		public int LanguageId { get; set; }
		public LanguageData LanguageData => Languages[LanguageId >= 0 && LanguageId < Languages.Length ? LanguageId : 0];
		public LanguageData[] GetLanguages() { return Languages; }
		public bool TextAutoAdvance { get; set; }
		internal void CopyFrom(QuestSettings other) { Volume = other.Volume; LanguageId = other.LanguageId; TextAutoAdvance = other.TextAutoAdvance; }
	}

	public class LanguageData
	{
		public string m_description;
	}

	public class QuestCamera
	{
		/// <summary>
		/// An empty body: no camera shake happens in this stub, whatever the intensity, duration
		/// and falloff, unlike PowerQuest, where Shake moves the game camera.
		/// </summary>
		public void Shake(float intensity, float duration, float falloff) { }
	}

	public class QuestCursor
	{
		public bool Visible { get; set; } = true;
		/// <summary>
		/// Both flags are fixed at false in this stub, so script code that checks for a none cursor
		/// or an overridden inventory cursor always takes the false branch; in PowerQuest these
		/// follow the cursor's actual state.
		/// </summary>
		public bool NoneCursorActive => false;
		public bool InventoryCursorOverridden => false;
	}

	/// <summary>The engine: the game's objects, the clock, the coroutines and the click and dialog flow.</summary>
	public partial class PowerQuest : Singleton<PowerQuest>
	{
		public const float SayTime = 1f, AnimTime = 0.5f, WalkTime = 0.5f, FadeTime = 0.5f;

		internal TextWriter Out = Console.Out;
		internal readonly GameData Data;
		readonly Dictionary<Type, object> m_scripts = new Dictionary<Type, object>();
		readonly Dictionary<string, Room> m_rooms = new Dictionary<string, Room>();
		readonly Dictionary<string, Character> m_characters = new Dictionary<string, Character>();
		readonly Dictionary<string, Inventory> m_items = new Dictionary<string, Inventory>();
		readonly Dictionary<string, DialogTree> m_dialogs = new Dictionary<string, DialogTree>();
		readonly Dictionary<string, Gui> m_guis = new Dictionary<string, Gui>();
		readonly Dictionary<string, int> m_occurrences = new Dictionary<string, int>();
		readonly List<CoroutineRunner> m_coroutines = new List<CoroutineRunner>();
		readonly object m_global;
		Character m_player;
		Room m_currentRoom;
		CoroutineRunner m_blocking;
		CoroutineRunner m_clickSequence;
		Room m_pendingRoom;
		DialogTree m_pendingDialog;
		DialogTree m_dialog;
		DialogTree m_previousDialog;
		bool m_dialogShown;
		string[] m_inlineOptions;
		int m_inlineResult = -1;
		IQuestClickable m_mouseOver;
		IQuestClickable m_lastClicked;
		Vector2 m_lastWalkTo;
		internal bool InTransition;
		internal int FrameCount;
		internal bool RestartRequested;

		public eVerb Verb { get; set; }
		public QuestSettings Settings { get; } = new QuestSettings();
		public QuestCamera Camera { get; } = new QuestCamera();
		public QuestCursor Cursor { get; } = new QuestCursor();
		readonly Camera m_cameraGui = new Camera();

		public PowerQuest(GameData data)
		{
			Get = this;
			Data = data;
			Settings.Languages = data.languages.Select(l => new LanguageData { m_description = l }).ToArray();
			var types = typeof(PowerQuest).Assembly.GetTypes().Where(t => !t.IsAbstract && t.BaseType != null && t.BaseType.IsGenericType).ToList();
			m_global = CreateScript(FindScriptType("GlobalScript"));
			foreach (var t in types.Where(t => t.BaseType.GetGenericTypeDefinition() == typeof(RoomScript<>)))
			{
				var room = GetRoomData(t.Name.Substring("Room".Length));
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Props, hotspots and regions exist once a handler names them.
					foreach (var kind in new[] { "Prop", "Hotspot", "Region" })
						foreach (var prefix in new[] { "OnInteract", "OnLookAt", "OnUseInv", "OnEnter", "OnExit" })
							if (m.Name.StartsWith(prefix + kind) && m.Name.Length > (prefix + kind).Length)
							{
								string name = m.Name.Substring((prefix + kind).Length);
								if (kind == "Prop") room.GetPropData(name); else if (kind == "Hotspot") room.GetHotspot(name); else room.GetRegion(name);
							}
				}
				if (data.hiddenProps != null && data.hiddenProps.TryGetValue(room.ScriptName, out var hidden))
					foreach (var p in hidden)
						if (room.Hotspots.TryGetValue(p, out var h)) h.Enabled = false; else room.GetPropData(p).Enabled = false;
			}
			m_player = GetCharacterData(data.player);
			foreach (var p in typeof(PowerScript.Characters).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(ICharacter)))
				p.GetValue(null);
			foreach (var kv in data.characterRooms)
				GetCharacterData(kv.Key).RoomData = GetRoomData(kv.Value);
			foreach (var name in data.unclickableCharacters ?? new string[0])
				GetCharacterData(name).Clickable = false;
			foreach (var p in typeof(PowerScript.Inventories).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(IInventory) && p.CanWrite == false))
				p.GetValue(null);
			foreach (var p in typeof(PowerScript.Dialogs).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(IDialogTree)))
				p.GetValue(null);
			foreach (var p in typeof(PowerScript.Guis).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(IGui)))
				p.GetValue(null);
			foreach (var t in types.Where(t => t.BaseType.GetGenericTypeDefinition() == typeof(GuiScript<>)))
				GetGuiData(t.Name.Substring("Gui".Length));
		}

		object CreateScript(Type t)
		{
			if (t == null) return null;
			if (!m_scripts.TryGetValue(t, out var s)) m_scripts[t] = s = Activator.CreateInstance(t, true);
			return s;
		}
		internal T GetScript<T>() where T : class { return CreateScript(typeof(T)) as T; }
		Type FindScriptType(string name) { return typeof(PowerQuest).Assembly.GetType(name); }

		// Lookups ///////////////////////////////////////////////////////////////////////////////

		internal Room GetRoomData(string name)
		{
			if (!m_rooms.TryGetValue(name, out var r)) m_rooms[name] = r = new Room(name, CreateScript(FindScriptType("Room" + name)));
			return r;
		}
		internal Character GetCharacterData(string name)
		{
			if (!m_characters.TryGetValue(name, out var c)) m_characters[name] = c = new Character(name, CreateScript(FindScriptType("Character" + name)));
			return c;
		}
		internal Inventory GetInventoryData(string name)
		{
			if (!m_items.TryGetValue(name, out var i)) m_items[name] = i = new Inventory(name, CreateScript(FindScriptType("Inventory" + name)));
			return i;
		}
		internal Gui GetGuiData(string name)
		{
			if (!m_guis.TryGetValue(name, out var g)) m_guis[name] = g = new Gui(name) { Script = CreateScript(FindScriptType("Gui" + name)) };
			return g;
		}
		public IRoom GetRoom(string name) { return GetRoomData(name); }
		public ICharacter GetCharacter(string name) { return GetCharacterData(name); }
		public IInventory GetInventory(string name) { return GetInventoryData(name); }
		public IGui GetGui(string name) { return GetGuiData(name); }
		public IDialogTree GetDialogTree(string name)
		{
			if (!m_dialogs.TryGetValue(name, out var d))
			{
				m_dialogs[name] = d = new DialogTree(name, CreateScript(FindScriptType("Dialog" + name)));
				string[] options = Data.dialogOptions != null && Data.dialogOptions.TryGetValue(name, out var o) ? o : new string[0];
				// "Id" starts on, "-Id" starts off.
				foreach (var id in options) d.Options.Add(new DialogOption(id.TrimStart('-'), !id.StartsWith("-")));
			}
			return d;
		}
		public ICharacter GetPlayer() { return m_player; }
		internal Character GetPlayerData() { return m_player; }
		public ICharacter Player => m_player;
		public IRoom GetCurrentRoom() { return m_currentRoom; }
		public IDialogTree GetCurrentDialog() { return m_dialog; }
		public IDialogTree GetPreviousDialog() { return m_previousDialog; }
		public IProp Prop(string name) { return m_currentRoom.GetProp(name); }
		public Vector2 Point(string name) { return m_currentRoom.GetPoint(name); }
		public IInventory ActiveInventory { get { return m_player.ActiveInventory; } set { m_player.ActiveInventory = value; } }
		internal IEnumerable<Character> Characters => m_characters.Values;
		internal object GlobalScriptObject => m_global;

		// Coroutines and time ///////////////////////////////////////////////////////////////////

		public object Break => CoroutineRunner.BreakMark;
		public object ConsumeEvent => CoroutineRunner.ConsumeMark;

		/// <summary>Starts a coroutine: it runs at once up to its first wait, then on every frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var runner = new CoroutineRunner(routine);
			if (!runner.Step()) m_coroutines.Add(runner);
			return new Coroutine(runner);
		}
		internal Coroutine WaitWhileCo(Func<bool> waiting) { return StartCoroutine(CoWaitWhile(waiting)); }
		IEnumerator CoWaitWhile(Func<bool> waiting) { yield return new CoroutineRunner.WaitFor { Waiting = waiting }; }
		internal IEnumerator CoAfter(float seconds, Action action)
		{
			float end = Time.time + seconds;
			yield return new CoroutineRunner.WaitFor { Waiting = () => Time.time < end - 1e-4f };
			action();
		}
		public Coroutine Wait(float seconds) { return StartCoroutine(CoAfter(seconds, () => { })); }
		/// <summary>
		/// Skipping is ignored in this stub: this is a plain wait of the given seconds on the
		/// fixed-step clock, unlike PowerQuest, where the player can cut the wait short.
		/// </summary>
		public Coroutine WaitSkip(float seconds = 0.5f) { return Wait(seconds); }
		/// <summary>
		/// The skippable argument is ignored in this stub: the wait ends only when the condition
		/// turns false, never through player input as it may in PowerQuest.
		/// </summary>
		public Coroutine WaitWhile(Func<bool> condition, bool skippable = false) { return WaitWhileCo(condition); }
		public Coroutine DelayedInvoke(float seconds, Action action) { return StartCoroutine(CoAfter(seconds, action)); }

		/// <summary>Starts a blocking script sequence; the game is blocked until it ends.</summary>
		internal CoroutineRunner StartBlocking(IEnumerator routine)
		{
			if (m_blocking != null && !m_blocking.Done) return StartCoroutine(routine).Runner;
			var runner = new CoroutineRunner(routine);
			m_blocking = runner;
			if (!runner.Step()) m_coroutines.Add(runner);
			return runner;
		}

		public bool GetBlocked() { return (m_blocking != null && !m_blocking.Done) || m_dialog != null || m_pendingRoom != null; }
		internal bool Busy => (m_blocking != null && !m_blocking.Done) || m_pendingRoom != null || m_pendingDialog != null || (m_dialog != null && !m_dialogShown) || RestartRequested;
		internal bool WaitingForPlayer => m_inlineOptions != null || m_dialogShown || PromptShown;
		internal bool PromptShown => m_guis.TryGetValue("Prompt", out var g) && g.Visible;

		/// <summary>One step of the game clock: updates, blocking scripts, coroutines.</summary>
		internal void Frame()
		{
			FrameCount++;
			Time.time += Time.Step;
			CallVoid(m_global, "Update");
			if (m_currentRoom != null) CallVoid(m_currentRoom.Script, "Update");
			UpdateComponents();
			if (!GetBlocked() && !RestartRequested)
				StartBlocking(Call(m_global, "UpdateBlocking"));
			foreach (var r in m_coroutines.ToList())
				if (r.Step()) m_coroutines.Remove(r);
			AfterBlocking();
		}

		/// <summary>What waits for the end of a blocking sequence: a room change, a dialog, its options.</summary>
		void AfterBlocking()
		{
			if (m_blocking != null && !m_blocking.Done) return;
			m_blocking = null;
			if (m_clickSequence != null && m_clickSequence.Done)
			{
				m_clickSequence = null;
				if (m_player.ActiveInventory == null) Verb = eVerb.None;
			}
			if (m_pendingRoom != null)
			{
				var room = m_pendingRoom;
				m_pendingRoom = null;
				StartBlocking(CoChangeRoom(room));
			}
			else if (m_pendingDialog != null)
			{
				m_dialog = m_pendingDialog;
				m_pendingDialog = null;
				m_dialogShown = false;
				StartBlocking(Call(m_dialog.Script, "OnStart"));
			}
			else if (m_dialog != null && !m_dialogShown)
			{
				var shown = m_dialog.Shown;
				if (shown.Count == 0) { StopDialog(m_dialog); return; }
				m_dialogShown = true;
				for (int i = 0; i < shown.Count; i++) Print("  " + (i + 1) + ". " + shown[i].Id);
			}
		}

		// Handlers //////////////////////////////////////////////////////////////////////////////

		static MethodInfo FindHandler(object script, string name, int parameters)
		{
			for (var t = script?.GetType(); t != null; t = t.BaseType)
			{
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>Calls a handler by name; returns its coroutine, or null when it has none or is void.</summary>
		internal static IEnumerator Call(object script, string name, params object[] args)
		{
			var m = FindHandler(script, name, args.Length);
			if (m == null) return null;
			try { return m.Invoke(script, args) as IEnumerator; }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}
		internal static void CallVoid(object script, string name, params object[] args) { Call(script, name, args); }

		/// <summary>Runs the handlers in turn until one handles the event, then the fallback if none did.</summary>
		IEnumerator CoHandlers(List<Func<IEnumerator>> handlers, Func<IEnumerator> fallback, Action after = null)
		{
			bool handled = false;
			foreach (var h in handlers)
			{
				var routine = h();
				if (routine == null) continue;
				var co = StartCoroutine(routine);
				yield return co;
				if (co.Runner.Handled) { handled = true; break; }
			}
			if (!handled && fallback != null) yield return fallback();
			after?.Invoke();
		}

		// Clicks ////////////////////////////////////////////////////////////////////////////////

		internal void SetMouseOver(IQuestClickable clickable) { m_mouseOver = clickable; }
		public IQuestClickable GetMouseOverClickable() { return m_mouseOver; }
		public eQuestClickableType GetMouseOverType() { return m_mouseOver?.ClickableType ?? eQuestClickableType.None; }
		internal IQuestClickable GetLastClickable() { return m_lastClicked; }
		public Vector2 GetLastWalkTo() { return m_lastWalkTo; }
		public bool GetVerbSequenceActive() { return m_clickSequence != null && !m_clickSequence.Done; }
		public void CancelCurrentInteraction() { m_clickSequence = null; }
		public Camera GetCameraGui() { return m_cameraGui; }

		/// <summary>A click of the mouse: OnAnyClick may consume it, otherwise the game's OnMouseClick handles it.</summary>
		internal void Click(IQuestClickable clickable, bool left, bool right)
		{
			SetMouseOver(clickable);
			bool consumed = false;
			foreach (var script in new[] { m_global, m_currentRoom?.Script })
			{
				var routine = Call(script, "OnAnyClick");
				if (routine != null && StartBlocking(routine).Handled) consumed = true;
			}
			if (!consumed) CallVoid(m_global, "OnMouseClick", left, right);
		}

		public void ProcessClick(eQuestVerb verb) { ProcessClick(verb, m_mouseOver, m_mouseOver is QuestClickable q ? q.Position + q.WalkToPoint : new Vector2(0, 0)); }
		public void ProcessClick(eQuestVerb verb, IQuestClickable clickable, Vector2 position)
		{
			m_lastClicked = clickable;
			m_lastWalkTo = position;
			IEnumerator routine;
			var item = (Inventory)m_player.ActiveInventory;
			var c = clickable as QuestClickable;
			if (verb == eQuestVerb.Walk || c == null)
				routine = Call(m_global, "OnWalkTo");
			else if (verb == eQuestVerb.Look)
				routine = CoHandlers(Handlers(c, "OnLookAt", null), () => Call(m_global, "UnhandledLookAt", c), () => c.LookCount++);
			else if (verb == eQuestVerb.Inventory && item != null)
				routine = CoHandlers(Handlers(c, "OnUseInv", item), () => c is Inventory inv ? Call(m_global, "UnhandledUseInvInv", inv, item) : Call(m_global, "UnhandledUseInv", c, item));
			else
				routine = CoHandlers(Handlers(c, "OnInteract", null), () => Call(m_global, "UnhandledInteract", c));
			if (verb == eQuestVerb.Walk) m_player.WalkTo(position);
			var runner = StartBlocking(routine);
			if (m_blocking == runner) m_clickSequence = runner;
		}

		/// <summary>The handlers that an event on a clickable runs, in order.</summary>
		List<Func<IEnumerator>> Handlers(QuestClickable c, string evt, Inventory item)
		{
			var list = new List<Func<IEnumerator>>();
			object room = m_currentRoom?.Script;
			string name = c.ScriptName;
			if (c is Prop || c is Hotspot)
			{
				string kind = c is Prop ? "Prop" : "Hotspot";
				list.Add(() => item == null ? Call(room, evt + kind + name, c) : Call(room, evt + kind + name, c, item));
			}
			else if (c is Character ch)
			{
				list.Add(() => item == null ? Call(room, evt + "Character" + name, c) : Call(room, evt + "Character" + name, c, item));
				list.Add(() => item == null ? Call(ch.Script, evt) : Call(ch.Script, evt, item));
			}
			else if (c is Inventory inv)
			{
				list.Add(() => item == null ? Call(inv.Script, evt + "Inventory", inv) : Call(inv.Script, evt + "Inventory", inv, item));
				if (item != null && item != inv) list.Add(() => Call(item.Script, evt + "Inventory", item, inv));
			}
			return list;
		}

		public Coroutine HandleInteract(IQuestClickable clickable)
		{
			var c = (QuestClickable)clickable;
			return StartCoroutine(CoHandlers(Handlers(c, "OnInteract", null), () => Call(m_global, "UnhandledInteract", c)));
		}
		public Coroutine Fallback() { return StartCoroutine(Call(m_global, "EventFallback")); }
		public Coroutine LookFallback() { return StartCoroutine(Call(m_global, "LookFallback")); }

		public bool VerbIsWalkTo => Verb == eVerb.None;
		public bool VerbIsGive => Verb == eVerb.Give;
		public bool VerbIsPickUp => Verb == eVerb.PickUp;
		public bool VerbIsUse => Verb == eVerb.Use;
		public bool VerbIsOpen => Verb == eVerb.Open;
		public bool VerbIsLookAt => Verb == eVerb.LookAt;
		public bool VerbIsPush => Verb == eVerb.Push;
		public bool VerbIsClose => Verb == eVerb.Close;
		public bool VerbIsTalkTo => Verb == eVerb.TalkTo;
		public bool VerbIsPull => Verb == eVerb.Pull;

		public string GetVerbDescription()
		{
			string text = Data.verbNames[(int)Verb];
			var item = m_player.ActiveInventory;
			if (item != null) text += " " + SystemText.Localize(item.Description) + " " + (Verb == eVerb.Give ? Data.verbTo : Data.verbWith);
			if (m_mouseOver != null && m_mouseOver != item) text += " " + SystemText.Localize(m_mouseOver.Description);
			return text;
		}

		// Rooms /////////////////////////////////////////////////////////////////////////////////

		public Coroutine ChangeRoom(IRoom room) { return StartCoroutine(CoChangeRoom((Room)room)); }
		public void ChangeRoomBG(IRoom room)
		{
			m_pendingRoom = (Room)room;
			if (m_blocking == null || m_blocking.Done) AfterBlocking();
		}

		IEnumerator CoChangeRoom(Room room)
		{
			var old = m_currentRoom;
			InTransition = true;
			if (old != null)
			{
				yield return Call(old.Script, "OnExitRoom", old, room);
				yield return Call(m_global, "OnExitRoom", old, room);
			}
			m_player.LastRoomData = old;
			m_player.RoomData = room;
			m_currentRoom = room;
			room.TimesVisited++;
			m_player.ActiveInventory = null;
			Print("== " + room.ScriptName);
			CallVoid(m_global, "OnEnterRoom");
			CallVoid(room.Script, "OnEnterRoom");
			yield return Wait(FadeTime);
			InTransition = false;
			yield return Call(m_global, "OnEnterRoomAfterFade");
			yield return Call(room.Script, "OnEnterRoomAfterFade");
		}

		// A cutscene only makes its waits skippable, and the console skips nothing.
		public void StartCutscene() { }
		public void EndCutscene() { }

		// Dialogs ///////////////////////////////////////////////////////////////////////////////

		internal void StartDialog(DialogTree tree)
		{
			m_pendingDialog = tree;
			if (m_blocking == null || m_blocking.Done) AfterBlocking();
		}
		internal void StopDialog(DialogTree tree)
		{
			if (m_dialog == null) return;
			var stopped = m_dialog;
			m_dialog = null;
			m_dialogShown = false;
			StartCoroutine(Call(stopped.Script, "OnStop"));
		}
		internal void GotoDialog(DialogTree tree)
		{
			m_previousDialog = m_dialog;
			m_dialog = tree;
			m_dialogShown = false;
		}
		internal void GotoPreviousDialog() { if (m_previousDialog != null) GotoDialog(m_previousDialog); }

		/// <summary>The player picks the nth shown dialog option, or the nth inline choice.</summary>
		internal bool ChooseOption(int n)
		{
			if (m_inlineOptions != null)
			{
				if (n < 1 || n > m_inlineOptions.Length) return false;
				m_inlineResult = n - 1;
				m_inlineOptions = null;
				return true;
			}
			if (!m_dialogShown) return false;
			var shown = m_dialog.Shown;
			if (n < 1 || n > shown.Count) return false;
			var option = shown[n - 1];
			var tree = m_dialog;
			m_dialogShown = false;
			StartBlocking(CoHandlers(new List<Func<IEnumerator>> { () => Call(tree.Script, "Option" + option.Id, option) }, null, () => { option.Used = true; option.TimesUsed++; }));
			return true;
		}

		public Coroutine WaitForInlineDialog(params string[] options)
		{
			m_inlineOptions = options;
			m_inlineResult = -1;
			for (int i = 0; i < options.Length; i++) Print("  " + (i + 1) + ". " + options[i]);
			return WaitWhileCo(() => m_inlineResult < 0);
		}

		// Occurrences ///////////////////////////////////////////////////////////////////////////

		public int Occurrence(string name)
		{
			int count = GetOccurrenceCount(name);
			m_occurrences[name] = count + 1;
			return count;
		}
		public int GetOccurrenceCount(string name) { return m_occurrences.TryGetValue(name, out var n) ? n : 0; }
		public bool FirstOccurrence(string name) { return Occurrence(name) == 0; }

		// Output ////////////////////////////////////////////////////////////////////////////////

		internal void Print(string text) { Out.WriteLine(text); }
		/// <summary>
		/// The id argument is ignored in this stub: the localized text is printed to the output and
		/// the wait is always SayTime, one second. In PowerQuest, the text is shown on screen and
		/// the wait can be ended by the player.
		/// </summary>
		public Coroutine Display(string text, int id = -1)
		{
			Print(SystemText.Localize(text));
			return Wait(SayTime);
		}

		public void ToggleTextAutoAdvance() { Settings.TextAutoAdvance = !Settings.TextAutoAdvance; }

		public static bool GetDebugKeyHeld() { return Debug.isDebugBuild && Input.anyKeyDown; }
	}
}
