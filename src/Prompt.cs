using PowerTools;
using PowerTools.Quest;

[QuestAutoCompletable]
public class Prompt {
	/// Shows the Prompt GUI with just a single ok button
	public static void Show(string text, string buttonOk, System.Action onOk = null) {
		// Both overloads pass their arguments unchanged to GuiPrompt; omitted callbacks are passed
		// as null.
		GuiPrompt.Script.Show(text, buttonOk, onOk);
	}

	/// Shows the Prompt GUI with both an Ok and Cancel button
	public static void Show(string text, string buttonOk, string buttonCancel, System.Action onOk = null, System.Action onCancel = null) {
		GuiPrompt.Script.Show(text, buttonOk, buttonCancel, onOk, onCancel);
	}
}
