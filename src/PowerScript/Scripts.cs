/*
 * Exposes game inventory items and GUIs as static properties that look each one up by a fixed
 * string key on the PowerQuest singleton at every access. Nothing is cached, so each read reflects
 * whatever object the singleton returns at that moment. The player's active inventory is reachable
 * through two equivalent properties. Two empty subclasses give the same static members shorter
 * type names for use in scripts.
 */
using System.IO;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

namespace PowerScript
{
	/// <summary>
	/// Inherits all behaviour from SystemAudio, and the empty constructor only runs the base
	/// constructor.
	/// </summary>
	public class Audio : SystemAudio 
	{
		public Audio()
		{
		}
	}
	
	/// <summary>
	/// Each property passes the string that matches its own name to GetInventory. Renaming a
	/// property therefore does not change which item it returns: the key string has to be edited
	/// separately and must match a name GetInventory recognises.
	/// </summary>
	public class Inventories
	{
		/// <summary>
		/// The lookup runs on every get, so code that reads this property in a loop repeats the
		/// lookup on each pass. Holding the result in a local avoids that.
		/// </summary>
		public static IInventory Candle { get { return Singleton<PowerQuest>.Get.GetInventory("Candle"); } }
		public static IInventory CandleLit { get { return Singleton<PowerQuest>.Get.GetInventory("CandleLit"); } }
		public static IInventory CupEmpty { get { return Singleton<PowerQuest>.Get.GetInventory("CupEmpty"); } }
		/// <summary>
		/// CupFullFeedA, CupFullFeedE, CupFullFeedL and CupFullFeed are four distinct keys and so
		/// four separate lookups. The L and plain variants are declared further down, not beside
		/// these two.
		/// </summary>
		public static IInventory CupFullFeedA { get { return Singleton<PowerQuest>.Get.GetInventory("CupFullFeedA"); } }
		public static IInventory CupFullFeedE { get { return Singleton<PowerQuest>.Get.GetInventory("CupFullFeedE"); } }
		public static IInventory CupFullLiquor { get { return Singleton<PowerQuest>.Get.GetInventory("CupFullLiquor"); } }
		public static IInventory EnergyBar { get { return Singleton<PowerQuest>.Get.GetInventory("EnergyBar"); } }
		public static IInventory Fuse { get { return Singleton<PowerQuest>.Get.GetInventory("Fuse"); } }
		public static IInventory Hamster { get { return Singleton<PowerQuest>.Get.GetInventory("Hamster"); } }
		public static IInventory HockeyStick { get { return Singleton<PowerQuest>.Get.GetInventory("HockeyStick"); } }
		public static IInventory Horn { get { return Singleton<PowerQuest>.Get.GetInventory("Horn"); } }
		public static IInventory Lead { get { return Singleton<PowerQuest>.Get.GetInventory("Lead"); } }
		public static IInventory Mothballs { get { return Singleton<PowerQuest>.Get.GetInventory("Mothballs"); } }
		public static IInventory Flies { get { return Singleton<PowerQuest>.Get.GetInventory("Flies"); } }
		public static IInventory Notebook { get { return Singleton<PowerQuest>.Get.GetInventory("Notebook"); } }
		public static IInventory Pencil { get { return Singleton<PowerQuest>.Get.GetInventory("Pencil"); } }
		public static IInventory PencilNoLead { get { return Singleton<PowerQuest>.Get.GetInventory("PencilNoLead"); } }
		public static IInventory Pot { get { return Singleton<PowerQuest>.Get.GetInventory("Pot"); } }
		public static IInventory Rope { get { return Singleton<PowerQuest>.Get.GetInventory("Rope"); } }
		public static IInventory Slingshot { get { return Singleton<PowerQuest>.Get.GetInventory("Slingshot"); } }
		public static IInventory Sock { get { return Singleton<PowerQuest>.Get.GetInventory("Sock"); } }
		public static IInventory Spoon { get { return Singleton<PowerQuest>.Get.GetInventory("Spoon"); } }
		public static IInventory Tongs { get { return Singleton<PowerQuest>.Get.GetInventory("Tongs"); } }
		public static IInventory Wood { get { return Singleton<PowerQuest>.Get.GetInventory("Wood"); } }
		public static IInventory CupFullFeedL { get { return Singleton<PowerQuest>.Get.GetInventory("CupFullFeedL"); } }
		public static IInventory CupFullFeed { get { return Singleton<PowerQuest>.Get.GetInventory("CupFullFeed"); } }
		public static IInventory Chain { get { return Singleton<PowerQuest>.Get.GetInventory("Chain"); } }
		public static IInventory Tshirt { get { return Singleton<PowerQuest>.Get.GetInventory("Tshirt"); } }
		public static IInventory RubberBand { get { return Singleton<PowerQuest>.Get.GetInventory("RubberBand"); } }
		public static IInventory Pants { get { return Singleton<PowerQuest>.Get.GetInventory("Pants"); } }
		public static IInventory Magnifier { get { return Singleton<PowerQuest>.Get.GetInventory("Magnifier"); } }
		public static IInventory SlingshotBroken { get { return Singleton<PowerQuest>.Get.GetInventory("SlingshotBroken"); } }
		public static IInventory TeddyBear { get { return Singleton<PowerQuest>.Get.GetInventory("TeddyBear"); } }
		public static IInventory Bellows { get { return Singleton<PowerQuest>.Get.GetInventory("Bellows"); } }
		public static IInventory Cheese { get { return Singleton<PowerQuest>.Get.GetInventory("Cheese"); } }
		public static IInventory Bread { get { return Singleton<PowerQuest>.Get.GetInventory("Bread"); } }
		public static IInventory Salami { get { return Singleton<PowerQuest>.Get.GetInventory("Salami"); } }
		public static IInventory Beans { get { return Singleton<PowerQuest>.Get.GetInventory("Beans"); } }
		public static IInventory Painting { get { return Singleton<PowerQuest>.Get.GetInventory("Painting"); } }
		public static IInventory Nail { get { return Singleton<PowerQuest>.Get.GetInventory("Nail"); } }
		public static IInventory Pipe { get { return Singleton<PowerQuest>.Get.GetInventory("Pipe"); } }
		public static IInventory File { get { return Singleton<PowerQuest>.Get.GetInventory("File"); } }
		public static IInventory Hammer { get { return Singleton<PowerQuest>.Get.GetInventory("Hammer"); } }
		public static IInventory Manual { get { return Singleton<PowerQuest>.Get.GetInventory("Manual"); } }
		public static IInventory NailShort { get { return Singleton<PowerQuest>.Get.GetInventory("NailShort"); } }
		public static IInventory BellowsPipe { get { return Singleton<PowerQuest>.Get.GetInventory("BellowsPipe"); } }
		public static IInventory HornPipe { get { return Singleton<PowerQuest>.Get.GetInventory("HornPipe"); } }
		public static IInventory HornBellows { get { return Singleton<PowerQuest>.Get.GetInventory("HornBellows"); } }
		public static IInventory PaperSheet { get { return Singleton<PowerQuest>.Get.GetInventory("PaperSheet"); } }
		public static IInventory SockStuffed { get { return Singleton<PowerQuest>.Get.GetInventory("SockStuffed"); } }
		public static IInventory SlingshotUpgraded { get { return Singleton<PowerQuest>.Get.GetInventory("SlingshotUpgraded"); } }
		/// <summary>
		/// Goes through GetPlayer on each access, so it follows whichever player GetPlayer returns
		/// at that moment. The assigned value is handed unchanged to that player's ActiveInventory
		/// setter.
		/// </summary>
		public static IInventory Active { get{ return Singleton<PowerQuest>.Get.GetPlayer().ActiveInventory; } set{ Singleton<PowerQuest>.Get.GetPlayer().ActiveInventory = value; } }
		/// <summary>
		/// Has the same getter and setter as Active, so both names reach the one ActiveInventory
		/// property of the current player.
		/// </summary>
		public static IInventory Current { get{ return Singleton<PowerQuest>.Get.GetPlayer().ActiveInventory; } set{ Singleton<PowerQuest>.Get.GetPlayer().ActiveInventory = value; } }
	}
	
	/// <summary>
	/// GUIs are resolved the same way as inventory items, by passing a fixed name string to GetGui
	/// on every access, with no caching.
	/// </summary>
	public class Guis
	{
		public static IGui DisplayBox { get { return Singleton<PowerQuest>.Get.GetGui("DisplayBox"); } }
		public static IGui DialogTree { get { return Singleton<PowerQuest>.Get.GetGui("DialogTree"); } }
		public static IGui SpeechBox { get { return Singleton<PowerQuest>.Get.GetGui("SpeechBox"); } }
		public static IGui Verbs { get { return Singleton<PowerQuest>.Get.GetGui("Verbs"); } }
		public static IGui Options { get { return Singleton<PowerQuest>.Get.GetGui("Options"); } }
		public static IGui Save { get { return Singleton<PowerQuest>.Get.GetGui("Save"); } }
	}

	/// <summary>
	/// Adds no members of its own. C# resolves inherited static members through a derived type
	/// name, so every Inventories property is also reachable here, for example I.Candle.
	/// </summary>
	public class I : Inventories {}
	/// <summary>
	/// Works the same way for Guis, so G.Verbs returns the same object that Guis.Verbs returns.
	/// </summary>
	public class G : Guis {}
}
