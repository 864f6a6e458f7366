// Stand-in for the PowerQuest adventure framework: the script base classes that hand every game
// script E, Globals and Cursor, and the audio, text and GUI helpers the scripts call (no sound device, no renderer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace PowerTools.Quest
{
	/// <summary>
	/// Gives every game script E, Globals, Cursor and lookups of its room's props, hotspots,
	/// regions and points. Room, dialog tree and GUI scripts find their object from the class name
	/// with its prefix removed, and other scripts use the current room. The audio, localisation and
	/// GUI helpers here only record state.
	/// </summary>
	[AttributeUsage(AttributeTargets.Enum | AttributeTargets.Class)]
	public class QuestAutoCompletable : Attribute { }

	/// <summary>What every game script reaches unqualified.</summary>
	public abstract class QuestScript
	{
		protected static PowerQuest E => PowerQuest.Get;
		protected static GlobalScript Globals => GlobalScript.Script;
		protected static QuestCursor Cursor => PowerQuest.Get.Cursor;
		protected virtual Room OwnRoom => (Room)PowerQuest.Get.GetCurrentRoom();
		protected IProp Prop(string name) { return OwnRoom.GetProp(name); }
		protected IHotspot Hotspot(string name) { return OwnRoom.GetHotspot(name); }
		protected IRegion Region(string name) { return OwnRoom.GetRegion(name); }
		protected Vector2 Point(string name) { return OwnRoom.GetPoint(name); }
	}

	public abstract class QuestScript<T> : QuestScript where T : class
	{
		public static T Script => PowerQuest.Get.GetScript<T>();
	}

	public abstract class RoomScript<T> : QuestScript<T> where T : class
	{
		protected override Room OwnRoom => PowerQuest.Get.GetRoomData(GetType().Name.Substring("Room".Length));
	}

	public abstract class CharacterScript<T> : QuestScript<T> where T : class { }

	public abstract class InventoryScript<T> : QuestScript<T> where T : class { }

	public abstract class GlobalScriptBase<T> : QuestScript<T> where T : class { }

	public abstract class DialogTreeScript<T> : QuestScript<T> where T : class
	{
		DialogTree Tree => (DialogTree)PowerQuest.Get.GetDialogTree(GetType().Name.Substring("Dialog".Length));
		protected void OptionOn(string id) { Tree.OptionOn(id); }
		protected void OptionOff(string id) { Tree.OptionOff(id); }
		protected void OptionOffForever(string id) { Tree.OptionOffForever(id); }
		protected void Goto(IDialogTree tree) { PowerQuest.Get.GotoDialog((DialogTree)tree); }
		protected void GotoPrevious() { PowerQuest.Get.GotoPreviousDialog(); }
	}

	public abstract class GuiScript<T> : QuestScript<T> where T : class
	{
		protected Gui Gui => PowerQuest.Get.GetGuiData(GetType().Name.Substring("Gui".Length));
		protected GuiControl Control(string name) { return Gui.GetControl(name); }
	}

	public class AudioHandle
	{
		internal string Cue;
		public bool Paused { get; private set; }
		public void Pause() { Paused = true; }
		public void UnPause() { Paused = false; }
	}

	/// <summary>Keeps track of what plays; there is no sound device.</summary>
	public class SystemAudio
	{
		static readonly SystemAudio s_instance = new SystemAudio();
		static readonly Dictionary<string, AudioHandle> s_playing = new Dictionary<string, AudioHandle>();
		static AudioHandle s_music = new AudioHandle();
		static AudioHandle s_ambient;
		public static SystemAudio Get => s_instance;
		public AudioHandle GetActiveMusicHandle() { return s_music; }
		public static AudioHandle Play(string cue) { return s_playing[cue] = new AudioHandle { Cue = cue }; }
		public static AudioHandle PlayMusic(string cue, float fade = 0) { return s_music = new AudioHandle { Cue = cue }; }
		/// <summary>
		/// Nothing is heard and fade times are ignored, so stopping a sound or music takes effect
		/// at once; PowerQuest's SystemAudio fades it out over the given time.
		/// </summary>
		public static void Stop(string cue, float fade = 0) { s_playing.Remove(cue); if (s_music.Cue == cue) s_music = new AudioHandle(); }
		public static void Stop(AudioHandle handle, float fade = 0) { if (handle?.Cue != null) Stop(handle.Cue, fade); }
		public static void StopMusic(float fade = 0) { s_music = new AudioHandle(); }
		public static void Pause(string cue) { Find(cue)?.Pause(); }
		public static void UnPause(string cue) { Find(cue)?.UnPause(); }
		public static bool IsPlaying(string cue) { var h = Find(cue); return h != null && !h.Paused; }
		public static AudioHandle PlayAmbientSound(string cue, float volume = 1) { return s_ambient = new AudioHandle { Cue = cue }; }
		public static void StopAmbientSound(float fade = 0) { s_ambient = null; }
		static AudioHandle Find(string cue) { return s_playing.TryGetValue(cue, out var h) ? h : s_music.Cue == cue ? s_music : s_ambient?.Cue == cue ? s_ambient : null; }
	}

	/// <summary>No translation tables ship: the source text, without its "&amp;N " marker.</summary>
	public static class SystemText
	{
		public static string Localize(string text, int id = -1)
		{
			return text == null ? null : Regex.Replace(text, @"^&\d+\s?", "");
		}
	}

	/// <summary>A text on a prop or a GUI: plain data, printed by the host when it changes.</summary>
	public class QuestText : MonoBehaviour
	{
		string m_text = "";
		internal bool Changed;
		public string text { get { return m_text; } set { m_text = value ?? ""; Changed = true; } }
		public Color color { get; set; } = Color.white;
		TextOutline m_outline;
		public TextOutline GetOutline() { return m_outline; }
		public void SetOutline(TextOutline outline) { m_outline = outline; }
	}

	public struct TextOutline
	{
		public Color m_color;
	}

	public class GuiSimpleButton : MonoBehaviour
	{
		public string Description { get; set; } = "";
		internal Sprite Sprite, SpriteHover;
		public void SetSprites(Sprite sprite, Sprite hover) { Sprite = sprite; SpriteHover = hover; }
		/// <summary>
		/// Always false in this stub, which has no mouse, unlike a real button, which reports while
		/// the cursor is over it.
		/// </summary>
		public bool IsMouseOver() { return false; }
	}

	public class GuiInventoryPanel : MonoBehaviour
	{
		public bool ScrollByMouseWheel { get; set; }
		public bool ScrollByMouseWheelAnywhere { get; set; }
	}

	public class GridContainer { }
}
