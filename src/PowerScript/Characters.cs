namespace PowerScript
{
    /// <summary>
    /// Like Rooms, each read fetches the character from PowerQuest by name, so the string in each
    /// property must match the character's name.
    /// </summary>
    public class Characters
    {
        // Property for each character.
        public static PowerTools.Quest.ICharacter Will { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetCharacter("Will"); } }
            public static PowerTools.Quest.ICharacter Grandma { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetCharacter("Grandma"); } }
            public static PowerTools.Quest.ICharacter Grandpa { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetCharacter("Grandpa"); } }
            public static PowerTools.Quest.ICharacter Sound { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetCharacter("Sound"); } }

        // The current player, under its long and its short name.
        public static PowerTools.Quest.ICharacter Player { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetPlayer(); } }
        public static PowerTools.Quest.ICharacter Plr { get { return Player; } }

        // Walks the player to the thing that was last clicked.
        public static UnityEngine.Coroutine WalkToClicked() { return Player.WalkTo(PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetLastClickable()); }

        // Turns the player toward the thing that was last clicked.
        public static UnityEngine.Coroutine FaceClicked() { return Player.FaceClicked(); }
    }

    public class C : Characters {}
}
