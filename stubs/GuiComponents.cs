// Stand-in for the PowerQuest adventure framework's GUI prefabs: the Verbs GUI's component,
// made with its serialized fields set from the GUI's data in GameData.json (no renderer).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace PowerTools.Quest
{
	public partial class GameData
	{
		public string[] hiddenGuis { get; set; }
		public JsonObject verbsGui { get; set; }
	}

	public partial class PowerQuest
	{
		internal GuiVerbsComponent VerbsComponent;
		bool m_componentsStarted;

		/// <summary>Makes the Verbs GUI's component as its prefab would, with its serialized fields set from the data.</summary>
		internal void CreateComponents()
		{
			foreach (var name in Data.hiddenGuis ?? new string[0]) GetGuiData(name).Visible = false;
			if (Data.verbsGui == null) return;
			VerbsComponent = new GameObject().AddComponent<GuiVerbsComponent>();
			SetFields(VerbsComponent, Data.verbsGui);
		}

		/// <summary>Sets each named field, public or serialized, from its data.</summary>
		static void SetFields(object obj, JsonObject data)
		{
			foreach (var kv in data)
			{
				var f = obj.GetType().GetField(kv.Key, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				f.SetValue(obj, Build(f.FieldType, kv.Value));
			}
		}

		static object Build(Type t, JsonNode v)
		{
			if (t == typeof(QuestText))
			{
				var text = new RectTransform().GetChild(0).GetComponent<QuestText>();
				text.text = (string)v;
				return text;
			}
			if (t == typeof(GuiSimpleButton)) { var b = new GameObject().AddComponent<GuiSimpleButton>(); b.Description = (string)v; return b; }
			if (t.IsArray)
			{
				var items = v.AsArray();
				var array = Array.CreateInstance(t.GetElementType(), items.Count);
				for (int i = 0; i < items.Count; i++) array.SetValue(Build(t.GetElementType(), items[i]), i);
				return array;
			}
			if (!(v is JsonObject o)) return v.Deserialize(t);
			var obj = Activator.CreateInstance(t, true);
			SetFields(obj, o);
			return obj;
		}

		/// <summary>Start once, then Update every frame, as the engine does for a component.</summary>
		void UpdateComponents()
		{
			if (VerbsComponent == null) return;
			if (!m_componentsStarted) { m_componentsStarted = true; CallVoid(VerbsComponent, "Start"); }
			CallVoid(VerbsComponent, "Update");
		}

		internal string VerbLine => (typeof(GuiVerbsComponent).GetField("m_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(VerbsComponent) as QuestText)?.text;
	}
}
