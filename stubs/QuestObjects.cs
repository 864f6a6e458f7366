// Stand-in for the PowerQuest adventure framework: the game's objects (rooms, props, hotspots,
// regions, characters, inventory items, dialog trees, GUIs) as plain data driven by the engine's clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PowerTools.Quest
{
	/// <summary>
	/// Keeps the game's objects as plain fields and times each action on Time.time. A walk, line,
	/// animation, fade or move sets an end time and returns an engine coroutine that waits until
	/// the clock passes that time. The change it makes, such as a new position or alpha, lands at
	/// the end rather than in steps. A room creates any prop, hotspot, region or point on first
	/// lookup. A character keeps its inventory as a list of item and count pairs.
	/// </summary>
	public enum eVerb { None, Give, PickUp, Use, Open, LookAt, Push, Close, TalkTo, Pull }
	public enum eQuestVerb { Walk, Use, Look, Inventory }
	public enum eQuestClickableType { None, Gui, Inventory, Prop, Hotspot, Character }
	public enum eEaseCurve { None, InOutSmooth }
	public enum eFace { None, Left, Right, Down, Up }

	public interface IQuestClickable
	{
		string ScriptName { get; }
		string Description { get; }
		eVerb DefaultVerb { get; }
		eQuestClickableType ClickableType { get; }
	}

	public interface IProp : IQuestClickable
	{
		bool Visible { get; set; }
		void Enable(bool show = true);
		void Disable();
		void Hide();
		void Show(bool clickable = true);
		string Animation { get; set; }
		bool Animating { get; }
		Coroutine PlayAnimation(string animName);
		void PlayAnimationBG(string animName);
		void PauseAnimation();
		Coroutine WaitForAnimTrigger(string triggerName);
		Coroutine Fade(float start, float end, float duration, eEaseCurve curve = eEaseCurve.InOutSmooth);
		void FadeBG(float start, float end, float duration, eEaseCurve curve = eEaseCurve.InOutSmooth);
		Coroutine MoveTo(float x, float y, float speed);
		Coroutine MoveTo(Vector2 position, float speed);
		float Baseline { get; set; }
		new string Description { get; set; }
		bool FirstLook { get; }
		int LookCount { get; }
		Vector2 LookAtPoint { get; }
		Vector2 WalkToPoint { get; }
		GameObject Instance { get; }
	}

	public interface IHotspot : IQuestClickable
	{
		new string Description { get; set; }
		void Enable();
		void Disable();
		bool FirstLook { get; }
		int LookCount { get; }
		Vector2 WalkToPoint { get; }
	}

	public interface IRegion
	{
		bool Walkable { get; set; }
	}

	public interface IRoom
	{
		string ScriptName { get; }
		bool FirstTimeVisited { get; }
		bool Visited { get; }
		int ActiveWalkableArea { get; set; }
		IProp GetProp(string name);
		IHotspot GetHotspot(string name);
		Vector2 GetPoint(string name);
	}

	public interface IInventory : IQuestClickable
	{
		bool Active { get; }
		void Add(int quantity = 1);
		void Remove(int quantity = 1);
		bool EverCollected { get; }
		bool FirstLook { get; }
		bool Owned { get; }
		new string Description { get; set; }
		string AnimGui { get; set; }
	}

	public interface IDialogOption
	{
		bool Used { get; }
		int TimesUsed { get; }
	}

	public interface IDialogTree
	{
		void Start();
		void Stop();
		void OptionOn(string id);
		void OptionOff(string id);
		void OptionOffForever(string id);
		IDialogOption GetOption(string id);
		bool GetOptionUsed(string id);
	}

	public interface IGui
	{
		bool Visible { get; set; }
		bool Clickable { get; set; }
	}

	public interface IGuiControl { }

	public interface ICharacter : IQuestClickable
	{
		Coroutine Say(string dialog, int id = -1);
		Coroutine SayBG(string dialog, int id = -1);
		void CancelSay();
		Coroutine PlayAnimation(string animName);
		void PlayAnimationBG(string animName, bool pauseAtEnd = false);
		void StopAnimation();
		void PauseAnimation();
		void ResumeAnimation();
		Coroutine WaitForAnimTrigger(string triggerName);
		Coroutine WaitForTransition(bool skippable = false);
		Coroutine WalkTo(Vector2 position, bool anywhere = false);
		Coroutine WalkTo(IQuestClickable clickable, bool anywhere = false);
		Coroutine Face(IQuestClickable clickable, bool instant = false);
		Coroutine Face(eFace direction, bool instant = false);
		Coroutine FaceAway(bool instant = false);
		Coroutine FaceDown(bool instant = false);
		Coroutine FaceLeft(bool instant = false);
		Coroutine FaceRight(bool instant = false);
		Coroutine FaceUp(bool instant = false);
		void SetPosition(Vector2 position, eFace face = eFace.None);
		void ChangeRoomBG(IRoom room);
		void Disable();
		void StopWalking();
		bool HasInventory(IInventory item);
		void AddInventory(IInventory item, int quantity = 1);
		T GetScript<T>() where T : class;
		IRoom Room { get; set; }
		Vector2 Position { get; set; }
		eFace Facing { get; }
		string AnimIdle { get; set; }
		string AnimTalk { get; set; }
		string AnimWalk { get; set; }
		string AnimPrefix { get; set; }
		bool Animating { get; }
		bool Talking { get; }
		bool Walking { get; }
		bool HasActiveInventory { get; }
		float Baseline { get; set; }
		int ClickableColliderId { get; set; }
		Vector2 WalkToPoint { get; set; }
		Vector2 LookAtPoint { get; set; }
		Vector2 TextPositionOffset { get; set; }
		Vector2 TextPositionOverride { get; set; }
		Color TextColour { get; set; }
		IInventory ActiveInventory { get; set; }
		IRoom LastRoom { get; }
	}

	/// <summary>What every clickable thing shares: its names, state and the look counters.</summary>
	public abstract class QuestClickable : IQuestClickable
	{
		public string ScriptName { get; protected set; }
		public string Description { get; set; }
		public abstract eVerb DefaultVerb { get; }
		public abstract eQuestClickableType ClickableType { get; }
		public bool Enabled = true;
		public bool Shown = true;
		public bool Clickable = true;
		public int LookCount { get; set; }
		public bool FirstLook => LookCount == 0;
		public Vector2 Position { get; set; }
		public Vector2 WalkToPoint { get; set; }
		public Vector2 LookAtPoint { get; set; }
		protected QuestClickable(string name) { ScriptName = name; Description = name; }
		internal virtual bool IsClickable => Enabled && Shown && Clickable;
		protected static PowerQuest E => PowerQuest.Get;
	}

	/// <summary>A prop's animation, fade and move, timed on the game clock.</summary>
	public class Prop : QuestClickable, IProp
	{
		public Prop(string name) : base(name) { }
		public override eVerb DefaultVerb => eVerb.LookAt;
		public override eQuestClickableType ClickableType => eQuestClickableType.Prop;
		public bool Visible { get { return Enabled && Shown; } set { Shown = value; if (value) Enabled = true; } }
		public void Enable(bool show = true) { Enabled = true; if (show) Shown = true; }
		public void Disable() { Enabled = false; }
		public void Hide() { Shown = false; }
		public void Show(bool clickable = true) { Enabled = true; Shown = true; Clickable = clickable; }
		public string Animation { get; set; } = "";
		public float Alpha = 1f;
		public bool Paused;
		public float AnimEnd;
		public bool Animating => !Paused && AnimEnd > Time.time;
		public Coroutine PlayAnimation(string animName) { PlayAnimationBG(animName); return E.WaitWhileCo(() => Animating); }
		public void PlayAnimationBG(string animName) { Animation = animName; Paused = false; AnimEnd = Time.time + PowerQuest.AnimTime; }
		public void PauseAnimation() { Paused = true; }
		/// <summary>
		/// The trigger name is ignored: this stub treats any trigger as reached halfway through the
		/// fixed AnimTime, whereas PowerQuest waits for the named event in the animation.
		/// </summary>
		public Coroutine WaitForAnimTrigger(string triggerName) { float at = AnimEnd - PowerQuest.AnimTime / 2; return E.WaitWhileCo(() => Animating && Time.time < at); }
		/// <summary>
		/// Alpha is set to start and jumps to end once the duration has passed, and the curve is
		/// ignored; PowerQuest eases the alpha across the duration along the curve.
		/// </summary>
		public Coroutine Fade(float start, float end, float duration, eEaseCurve curve = eEaseCurve.InOutSmooth)
		{
			Alpha = start;
			return E.StartCoroutine(E.CoAfter(duration, () => Alpha = end));
		}
		public void FadeBG(float start, float end, float duration, eEaseCurve curve = eEaseCurve.InOutSmooth) { Fade(start, end, duration, curve); }
		public Coroutine MoveTo(float x, float y, float speed) { return MoveTo(new Vector2(x, y), speed); }
		/// <summary>
		/// The prop stays put for distance divided by speed, then snaps to the target; for example,
		/// 30 units at speed 10 lands after 3 seconds, and a speed of zero or less gives no wait.
		/// PowerQuest moves the prop along the way.
		/// </summary>
		public Coroutine MoveTo(Vector2 position, float speed)
		{
			float duration = speed > 0 ? (position - Position).magnitude / speed : 0;
			return E.StartCoroutine(E.CoAfter(duration, () => Position = position));
		}
		public float Baseline { get; set; }
		GameObject m_instance;
		public GameObject Instance => m_instance ?? (m_instance = new GameObject());
		internal bool HasInstance => m_instance != null;
	}

	public class Hotspot : QuestClickable, IHotspot
	{
		public Hotspot(string name) : base(name) { }
		public override eVerb DefaultVerb => eVerb.LookAt;
		public override eQuestClickableType ClickableType => eQuestClickableType.Hotspot;
		public void Enable() { Enabled = true; }
		public void Disable() { Enabled = false; }
	}

	public class Region : IRegion
	{
		public string ScriptName;
		public bool Walkable { get; set; } = true;
		public Region(string name) { ScriptName = name; }
	}

	public class Room : IRoom
	{
		public string ScriptName { get; }
		public readonly object Script;
		public readonly Dictionary<string, Prop> Props = new Dictionary<string, Prop>();
		public readonly Dictionary<string, Hotspot> Hotspots = new Dictionary<string, Hotspot>();
		public readonly Dictionary<string, Region> Regions = new Dictionary<string, Region>();
		public readonly Dictionary<string, Vector2> Points = new Dictionary<string, Vector2>();
		public int TimesVisited;
		public Room(string name, object script) { ScriptName = name; Script = script; }
		public bool FirstTimeVisited => TimesVisited <= 1;
		public bool Visited => TimesVisited > 0;
		public int ActiveWalkableArea { get; set; }
		public Prop GetPropData(string name) { if (!Props.TryGetValue(name, out var p)) Props[name] = p = new Prop(name); return p; }
		public IProp GetProp(string name) { return GetPropData(name); }
		public IHotspot GetHotspot(string name) { if (!Hotspots.TryGetValue(name, out var h)) Hotspots[name] = h = new Hotspot(name); return h; }
		public Region GetRegion(string name) { if (!Regions.TryGetValue(name, out var r)) Regions[name] = r = new Region(name); return r; }
		public Vector2 GetPoint(string name) { if (!Points.TryGetValue(name, out var v)) Points[name] = v = new Vector2(Points.Count * 10, 0); return v; }
	}

	public class Inventory : QuestClickable, IInventory
	{
		public readonly object Script;
		public Inventory(string name, object script) : base(name) { Script = script; }
		public override eVerb DefaultVerb => eVerb.LookAt;
		public override eQuestClickableType ClickableType => eQuestClickableType.Inventory;
		public bool EverCollected { get; set; }
		public string AnimGui { get; set; }
		public bool Active => E.GetPlayer().ActiveInventory == this;
		public bool Owned => E.GetPlayer().HasInventory(this);
		public void Add(int quantity = 1) { E.GetPlayer().AddInventory(this, quantity); }
		public void Remove(int quantity = 1) { E.GetPlayerData().RemoveInventory(this, quantity); }
	}

	public class DialogOption : IDialogOption
	{
		public readonly string Id;
		public bool On;
		public bool OffForever;
		public bool Used { get; set; }
		public int TimesUsed { get; set; }
		public DialogOption(string id, bool on) { Id = id; On = on; }
	}

	public class DialogTree : IDialogTree
	{
		public readonly string ScriptName;
		public readonly object Script;
		public readonly List<DialogOption> Options = new List<DialogOption>();
		public DialogTree(string name, object script) { ScriptName = name; Script = script; }
		static PowerQuest E => PowerQuest.Get;
		public void Start() { E.StartDialog(this); }
		public void Stop() { E.StopDialog(this); }
		public DialogOption Find(string id) { return Options.FirstOrDefault(o => o.Id == id); }
		public void OptionOn(string id) { var o = Find(id); if (o != null && !o.OffForever) o.On = true; }
		public void OptionOff(string id) { var o = Find(id); if (o != null) o.On = false; }
		public void OptionOffForever(string id) { var o = Find(id); if (o != null) { o.On = false; o.OffForever = true; } }
		public IDialogOption GetOption(string id) { return Find(id); }
		public bool GetOptionUsed(string id) { return Find(id)?.Used ?? false; }
		public List<DialogOption> Shown => Options.Where(o => o.On).ToList();
	}

	/// <summary>A GUI: its visibility, its controls' texts and its script.</summary>
	public class Gui : IGui
	{
		public readonly string ScriptName;
		public object Script;
		public bool Visible { get; set; } = true;
		public bool Clickable { get; set; } = true;
		public readonly Dictionary<string, GuiControl> Controls = new Dictionary<string, GuiControl>();
		public Gui(string name) { ScriptName = name; }
		public GuiControl GetControl(string name) { if (!Controls.TryGetValue(name, out var c)) Controls[name] = c = new GuiControl(name); return c; }
	}

	public class GuiControl : IGuiControl
	{
		public readonly string ScriptName;
		public string Text = "";
		public bool Visible = true;
		public GuiControl(string name) { ScriptName = name; }
	}

	/// <summary>A character: where it is, what it holds, and its timed walks, turns, lines and animations.</summary>
	public class Character : QuestClickable, ICharacter
	{
		public readonly object Script;
		public Character(string name, object script) : base(name) { Script = script; }
		public override eVerb DefaultVerb => eVerb.TalkTo;
		public override eQuestClickableType ClickableType => eQuestClickableType.Character;
		public Room RoomData;
		public IRoom Room { get { return RoomData; } set { if (this == E.GetPlayerData() && value != null) E.ChangeRoomBG(value); else RoomData = (Room)value; } }
		public Room LastRoomData;
		public IRoom LastRoom => LastRoomData;
		public eFace Facing { get; set; } = eFace.Down;
		public string AnimIdle { get; set; } = "Idle";
		public string AnimTalk { get; set; } = "Talk";
		public string AnimWalk { get; set; } = "Walk";
		public string AnimPrefix { get; set; } = "";
		public string Animation = "";
		public float AnimEnd;
		public bool AnimPaused;
		public bool Animating => !AnimPaused && AnimEnd > Time.time;
		public float TalkEnd;
		public bool Talking => TalkEnd > Time.time;
		public float WalkEnd;
		public Vector2 WalkTarget;
		public bool Walking => WalkEnd > Time.time;
		public float Baseline { get; set; }
		public int ClickableColliderId { get; set; }
		public Vector2 TextPositionOffset { get; set; }
		public Vector2 TextPositionOverride { get; set; }
		public Color TextColour { get; set; } = Color.white;
		public readonly List<KeyValuePair<Inventory, int>> Items = new List<KeyValuePair<Inventory, int>>();
		public IInventory ActiveInventory { get; set; }
		public bool HasActiveInventory => ActiveInventory != null;

		/// <summary>
		/// Each line lasts the fixed SayTime and is printed as name, colon, text; PowerQuest shows
		/// it over the speaker for a time that depends on its length and lets the player skip it.
		/// </summary>
		public Coroutine Say(string dialog, int id = -1)
		{
			TalkEnd = Time.time + PowerQuest.SayTime;
			E.Print(ScriptName + ": " + dialog);
			return E.WaitWhileCo(() => Talking);
		}
		public Coroutine SayBG(string dialog, int id = -1) { return Say(dialog, id); }
		public void CancelSay() { TalkEnd = 0; }
		public Coroutine PlayAnimation(string animName) { PlayAnimationBG(animName); return E.WaitWhileCo(() => Animating); }
		/// <summary>
		/// The pauseAtEnd argument is ignored here, and the animation lasts the fixed AnimTime
		/// whatever its name.
		/// </summary>
		public void PlayAnimationBG(string animName, bool pauseAtEnd = false) { Animation = animName; AnimPaused = false; AnimEnd = Time.time + PowerQuest.AnimTime; }
		public void StopAnimation() { AnimEnd = 0; Animation = ""; }
		public void PauseAnimation() { AnimPaused = true; }
		public void ResumeAnimation() { AnimPaused = false; }
		public Coroutine WaitForAnimTrigger(string triggerName) { float at = AnimEnd - PowerQuest.AnimTime / 2; return E.WaitWhileCo(() => Animating && Time.time < at); }
		public Coroutine WaitForTransition(bool skippable = false) { return E.WaitWhileCo(() => E.InTransition); }
		/// <summary>
		/// No path is searched and anywhere is ignored: the character arrives after the fixed
		/// WalkTime at any distance, and Position changes only when the wait ends. PowerQuest walks
		/// the character along a path over the walkable areas.
		/// </summary>
		public Coroutine WalkTo(Vector2 position, bool anywhere = false)
		{
			WalkTarget = position;
			WalkEnd = Time.time + PowerQuest.WalkTime;
			return E.WaitWhileCo(() => { if (Walking) return true; Position = WalkTarget; return false; });
		}
		public Coroutine WalkTo(IQuestClickable clickable, bool anywhere = false)
		{
			var c = clickable as QuestClickable;
			return c == null || c is Inventory ? E.WaitWhileCo(() => false) : WalkTo(c.Position + c.WalkToPoint, anywhere);
		}
		/// <summary>
		/// The turn is instant whatever the instant argument says, and the larger axis of the
		/// offset wins; for example, an offset of (-5, 3) faces Left, and (2, -4) faces Down.
		/// </summary>
		public Coroutine Face(IQuestClickable clickable, bool instant = false)
		{
			var c = clickable as QuestClickable;
			if (c != null && !(c is Inventory))
			{
				Vector2 d = c.Position + c.LookAtPoint - Position;
				Facing = Math.Abs(d.x) >= Math.Abs(d.y) ? (d.x < 0 ? eFace.Left : eFace.Right) : (d.y < 0 ? eFace.Down : eFace.Up);
			}
			return E.WaitWhileCo(() => false);
		}
		public Coroutine Face(eFace direction, bool instant = false) { if (direction != eFace.None) Facing = direction; return E.WaitWhileCo(() => false); }
		public Coroutine FaceAway(bool instant = false) { return Face(eFace.Up, instant); }
		public Coroutine FaceDown(bool instant = false) { return Face(eFace.Down, instant); }
		public Coroutine FaceLeft(bool instant = false) { return Face(eFace.Left, instant); }
		public Coroutine FaceRight(bool instant = false) { return Face(eFace.Right, instant); }
		public Coroutine FaceUp(bool instant = false) { return Face(eFace.Up, instant); }
		public void SetPosition(Vector2 position, eFace face = eFace.None) { Position = position; WalkEnd = 0; if (face != eFace.None) Facing = face; }
		public void ChangeRoomBG(IRoom room) { Room = room; }
		public void Disable() { Enabled = false; }
		public void StopWalking() { WalkTarget = Position; WalkEnd = 0; }
		public int Count(Inventory item) { return Items.FirstOrDefault(kv => kv.Key == item).Value; }
		public bool HasInventory(IInventory item) { return Count((Inventory)item) > 0; }
		public void AddInventory(IInventory item, int quantity = 1)
		{
			var inv = (Inventory)item;
			int i = Items.FindIndex(kv => kv.Key == inv);
			if (i >= 0) Items[i] = new KeyValuePair<Inventory, int>(inv, Items[i].Value + quantity);
			else Items.Add(new KeyValuePair<Inventory, int>(inv, quantity));
			if (this == E.GetPlayerData()) inv.EverCollected = true;
		}
		public void RemoveInventory(Inventory item, int quantity)
		{
			int i = Items.FindIndex(kv => kv.Key == item);
			if (i < 0) return;
			if (Items[i].Value > quantity) { Items[i] = new KeyValuePair<Inventory, int>(item, Items[i].Value - quantity); return; }
			Items.RemoveAt(i);
			if (ActiveInventory == item) ActiveInventory = null;
		}
		public T GetScript<T>() where T : class { return Script as T; }
		internal override bool IsClickable => base.IsClickable && RoomData != null && RoomData == E.GetCurrentRoom() && this != E.GetPlayerData();
	}
}
