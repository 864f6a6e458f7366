// Stand-in for the store's stats and achievements client (the Steam client, which can't run here):
// it keeps stats and achievements by id, writes them to a file in the save folder as the client's
// local cache does, and prints a line when an achievement is unlocked and when progress is shown.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Store
{
	public static class StoreStats
	{
		class Cache
		{
			public Dictionary<string, int> Stats { get; set; } = new Dictionary<string, int>();
			public HashSet<string> Achievements { get; set; } = new HashSet<string>();
		}

		static string s_path;
		static Cache s_cache;

		/// <summary>The cache of the save folder in use, read from its file the first time.</summary>
		static Cache Current
		{
			get
			{
				string path = Path.Combine(PowerTools.Quest.PowerQuest.Get.GetSaveDirectory(), "StoreStats.json");
				if (path != s_path)
				{
					s_path = path;
					s_cache = File.Exists(path) ? JsonSerializer.Deserialize<Cache>(File.ReadAllText(path)) : new Cache();
				}
				return s_cache;
			}
		}

		public static void SetStat(string id, int value) { Current.Stats[id] = value; }
		public static int GetStat(string id) { return Current.Stats.TryGetValue(id, out int v) ? v : 0; }
		public static bool GetAchievement(string id) { return Current.Achievements.Contains(id); }

		public static void SetAchievement(string id)
		{
			if (Current.Achievements.Add(id)) PowerTools.Quest.PowerQuest.Get.Print("Achievement unlocked: " + id);
		}

		public static void IndicateAchievementProgress(string id, uint current, uint max)
		{
			PowerTools.Quest.PowerQuest.Get.Print(id + ": " + current + " / " + max);
		}

		/// <summary>Writes the stats and achievements to the local cache file.</summary>
		public static void Store()
		{
			File.WriteAllText(s_path ?? Path.Combine(PowerTools.Quest.PowerQuest.Get.GetSaveDirectory(), "StoreStats.json"), JsonSerializer.Serialize(Current));
		}
	}
}
