/*
 * Exposes the game's dialog trees as static properties so scripts can refer to them by name. Each
 * getter fetches the PowerQuest singleton and asks it for the tree by string name on every read,
 * so nothing is cached here.
 */
namespace PowerScript
{
    public class Dialogs
    {
        // Property for each dialog.
        public static PowerTools.Quest.IDialogTree GrandmaLivingRoom { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetDialogTree("GrandmaLivingRoom"); } }
            public static PowerTools.Quest.IDialogTree GrandmaKitchen { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetDialogTree("GrandmaKitchen"); } }
            public static PowerTools.Quest.IDialogTree GrandmaLivingRoomTshirt { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetDialogTree("GrandmaLivingRoomTshirt"); } }
            public static PowerTools.Quest.IDialogTree CatKitchen { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetDialogTree("CatKitchen"); } }

        /// <summary>
        /// Looks up any tree by an arbitrary name through the same singleton call, for trees that
        /// have no property above.
        /// </summary>
        public static PowerTools.Quest.IDialogTree Get(string name) { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetDialogTree(name); }

        // The current dialog.
        public static PowerTools.Quest.IDialogTree Current { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetCurrentDialog(); } }
        public static PowerTools.Quest.IDialogTree Previous { get { return PowerTools.Singleton<PowerTools.Quest.PowerQuest>.Get.GetPreviousDialog(); } }
    }

    /// <summary>
    /// Empty subclass, so the same static members can also be reached through the shorter name D.
    /// </summary>
    public class D : Dialogs {}
}
