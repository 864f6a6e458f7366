/*
 * Exposes the game's rooms as static properties, each resolved by string name through the
 * PowerQuest singleton on every read, with nothing cached. Besides the fixed rooms it gives the
 * current room and the previous room, which is taken from the player's LastRoom. It also gives two
 * flags. EnteredFromEditor is true only in a debug build when the player has no LastRoom.
 * FirstTimeVisited passes through the current room's own flag.
 */
namespace PowerScript
{
    public class Rooms
    {
        // Property for each room.
        public static PowerTools.Quest.IRoom Title { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("Title"); } }
            /// <summary>
            /// Each string must match a room name the singleton knows, since the lookup is by that
            /// text alone.
            /// </summary>
            public static PowerTools.Quest.IRoom WillRoom { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("WillRoom"); } }
            public static PowerTools.Quest.IRoom Basement { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("Basement"); } }
            public static PowerTools.Quest.IRoom LivingRoom { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("LivingRoom"); } }
            public static PowerTools.Quest.IRoom Entrance { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("Entrance"); } }
            public static PowerTools.Quest.IRoom Kitchen { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("Kitchen"); } }
            public static PowerTools.Quest.IRoom Alleyway { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("Alleyway"); } }
            public static PowerTools.Quest.IRoom GeneratorPlate { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("GeneratorPlate"); } }
            public static PowerTools.Quest.IRoom Credits { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("Credits"); } }
            public static PowerTools.Quest.IRoom Stats { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("Stats"); } }
            public static PowerTools.Quest.IRoom Splash { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetRoom("Splash"); } }

        // The current room.
        public static PowerTools.Quest.IRoom Current { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetCurrentRoom(); } }
        /// <summary>
        /// Read from the player object rather than from a singleton room query, so it gives
        /// whatever the player holds as LastRoom. That value can be null, and EnteredFromEditor
        /// tests for exactly that case.
        /// </summary>
        public static PowerTools.Quest.IRoom Previous { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetPlayer().LastRoom; } }
        
        // Expression for whether the game just started at this room (ie. from the editor, not from entering another room).
        public static bool EnteredFromEditor { get { return UnityEngine.Debug.isDebugBuild && PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetPlayer().LastRoom == null; } }

        // Expression for whether the current room is being visited for the first time.
        public static bool FirstTimeVisited { get { return Current.FirstTimeVisited; } }
    }

    /// <summary>
    /// Empty subclass giving the shorter name R for the same static members.
    /// </summary>
    public class R : Rooms {}
}
