// Stand-in for the PowerQuest adventure framework's save system: saved games, settings and the
// save folder, as JSON files in a folder named by a setting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace PowerTools.Quest
{
	public class QuestSaveSlotData
	{
		public int m_slotId;
		public string m_description;
		public DateTime m_timestamp;
	}

	public partial class PowerQuest
	{
		public const int SaveVersion = 1;
		/// <summary>The save folder: GAME_SAVE_DIR, or the start option --save-dir, or a per-user default.</summary>
		internal static string SaveDirectory;
		static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { IncludeFields = true };
		internal int RestoreRequested;

		public string GetSaveDirectory()
		{
			string dir = SaveDirectory ?? Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
			if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "AdventureGame");
			Directory.CreateDirectory(dir);
			return dir;
		}
		string SlotPath(int slot) { return Path.Combine(GetSaveDirectory(), "Save" + slot + ".json"); }
		string SettingsPath => Path.Combine(GetSaveDirectory(), "Settings.json");

		// Settings //////////////////////////////////////////////////////////////////////////////

		public void SaveSettings()
		{
			File.WriteAllText(SettingsPath, JsonSerializer.Serialize(new { Settings.Volume, Settings.LanguageId, Settings.TextAutoAdvance }));
		}
		internal void LoadSettings()
		{
			if (!File.Exists(SettingsPath)) return;
			var o = JsonNode.Parse(File.ReadAllText(SettingsPath));
			Settings.Volume = (float)o["Volume"];
			Settings.LanguageId = (int)o["LanguageId"];
			Settings.TextAutoAdvance = (bool)o["TextAutoAdvance"];
		}

		// Slots /////////////////////////////////////////////////////////////////////////////////

		public List<QuestSaveSlotData> GetSaveSlotData()
		{
			var list = new List<QuestSaveSlotData>();
			foreach (var file in Directory.GetFiles(GetSaveDirectory(), "Save*.json"))
			{
				if (!int.TryParse(Path.GetFileNameWithoutExtension(file).Substring(4), out int slot)) continue;
				var o = JsonNode.Parse(File.ReadAllText(file));
				list.Add(new QuestSaveSlotData { m_slotId = slot, m_description = (string)o["description"], m_timestamp = (DateTime)o["timestamp"] });
			}
			return list.OrderBy(s => s.m_slotId).ToList();
		}
		public QuestSaveSlotData GetLastSaveSlotData() { return GetSaveSlotData().OrderByDescending(s => s.m_timestamp).FirstOrDefault(); }

		public void Restart() { RestartRequested = true; }
		public bool RestoreSave(int slot)
		{
			if (!File.Exists(SlotPath(slot))) return false;
			RestoreRequested = slot;
			return true;
		}

		// The game state ////////////////////////////////////////////////////////////////////////

		/// <summary>Numbers, strings, booleans, enums, TimeSpan, vectors, colours, and arrays, lists and dictionaries of those.</summary>
		static bool IsPlain(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(TimeSpan) || t == typeof(Vector2) || t == typeof(Color)) return true;
			if (t.IsArray) return IsPlain(t.GetElementType());
			if (t.IsGenericType)
			{
				var g = t.GetGenericTypeDefinition();
				if (g == typeof(List<>) || g == typeof(HashSet<>) || g == typeof(Dictionary<,>)) return t.GetGenericArguments().All(IsPlain);
			}
			return false;
		}

		static IEnumerable<FieldInfo> PlainFields(object obj)
		{
			for (var t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (IsPlain(f.FieldType)) yield return f;
		}

		static JsonObject Capture(object obj)
		{
			var o = new JsonObject();
			if (obj != null)
				foreach (var f in PlainFields(obj)) o[f.DeclaringType.Name + "." + f.Name] = JsonSerializer.SerializeToNode(f.GetValue(obj), f.FieldType, s_json);
			return o;
		}

		static void Apply(object obj, JsonNode node)
		{
			if (obj == null || node == null) return;
			foreach (var f in PlainFields(obj))
				if (node.AsObject().TryGetPropertyValue(f.DeclaringType.Name + "." + f.Name, out var v))
					f.SetValue(obj, v?.Deserialize(f.FieldType, s_json));
		}

		static JsonObject Map<T>(IEnumerable<T> items, Func<T, string> key, Func<T, JsonNode> value)
		{
			var o = new JsonObject();
			foreach (var i in items) o[key(i)] = value(i);
			return o;
		}

		public void Save(int slot, string description)
		{
			var o = new JsonObject
			{
				["version"] = SaveVersion,
				["description"] = description,
				["timestamp"] = DateTime.Now,
				["time"] = Time.time,
				["room"] = m_currentRoom.ScriptName,
				["occurrences"] = JsonSerializer.SerializeToNode(m_occurrences),
				["scripts"] = Map(m_scripts.Values, s => s.GetType().Name, Capture),
				["rooms"] = Map(m_rooms.Values, r => r.ScriptName, r => new JsonObject
				{
					["fields"] = Capture(r),
					["props"] = Map(r.Props.Values, p => p.ScriptName, Capture),
					["hotspots"] = Map(r.Hotspots.Values, h => h.ScriptName, Capture),
					["regions"] = Map(r.Regions.Values, g => g.ScriptName, Capture),
				}),
				["characters"] = Map(m_characters.Values, c => c.ScriptName, c => new JsonObject
				{
					["fields"] = Capture(c),
					["room"] = c.RoomData?.ScriptName,
					["lastRoom"] = c.LastRoomData?.ScriptName,
					["active"] = c.ActiveInventory?.ScriptName,
					["items"] = Map(c.Items, kv => kv.Key.ScriptName, kv => kv.Value),
				}),
				["items"] = Map(m_items.Values, i => i.ScriptName, Capture),
				["dialogs"] = Map(m_dialogs.Values, d => d.ScriptName, d => Map(d.Options, op => op.Id, Capture)),
				["guis"] = Map(m_guis.Values, g => g.ScriptName, Capture),
			};
			File.WriteAllText(SlotPath(slot), o.ToJsonString());
		}

		/// <summary>Puts a saved game's state on this new game, then calls GlobalScript.OnPostRestore.</summary>
		internal void ApplySave(int slot)
		{
			var o = JsonNode.Parse(File.ReadAllText(SlotPath(slot)));
			Time.time = (float)o["time"];
			foreach (var kv in o["occurrences"].AsObject()) m_occurrences[kv.Key] = (int)kv.Value;
			foreach (var kv in o["scripts"].AsObject()) Apply(m_scripts.Values.FirstOrDefault(s => s.GetType().Name == kv.Key), kv.Value);
			foreach (var kv in o["rooms"].AsObject())
			{
				var room = GetRoomData(kv.Key);
				Apply(room, kv.Value["fields"]);
				foreach (var p in kv.Value["props"].AsObject()) Apply(room.GetPropData(p.Key), p.Value);
				foreach (var h in kv.Value["hotspots"].AsObject()) Apply(room.GetHotspot(h.Key), h.Value);
				foreach (var g in kv.Value["regions"].AsObject()) Apply(room.GetRegion(g.Key), g.Value);
			}
			foreach (var kv in o["items"].AsObject()) Apply(GetInventoryData(kv.Key), kv.Value);
			foreach (var kv in o["characters"].AsObject())
			{
				var c = GetCharacterData(kv.Key);
				Apply(c, kv.Value["fields"]);
				c.RoomData = (string)kv.Value["room"] is string r ? GetRoomData(r) : null;
				c.LastRoomData = (string)kv.Value["lastRoom"] is string l ? GetRoomData(l) : null;
				c.Items.Clear();
				foreach (var i in kv.Value["items"].AsObject()) c.Items.Add(new KeyValuePair<Inventory, int>(GetInventoryData(i.Key), (int)i.Value));
				c.ActiveInventory = (string)kv.Value["active"] is string a ? GetInventoryData(a) : null;
			}
			foreach (var kv in o["dialogs"].AsObject())
			{
				var d = (DialogTree)GetDialogTree(kv.Key);
				foreach (var op in kv.Value.AsObject()) Apply(d.Find(op.Key), op.Value);
			}
			foreach (var kv in o["guis"].AsObject()) Apply(GetGuiData(kv.Key), kv.Value);
			m_currentRoom = GetRoomData((string)o["room"]);
			Print("== " + m_currentRoom.ScriptName);
			CallVoid(m_global, "OnPostRestore", (int)o["version"]);
		}
	}
}
