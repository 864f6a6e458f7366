using System.Collections;
using PowerTools.Quest;

/// <summary>
/// The prompt GUI: a text with an ok button, and a cancel button when it has a text. A button
/// hides the prompt, then runs its callback, if any.
/// </summary>
public class GuiPrompt : GuiScript<GuiPrompt>
{
	private System.Action m_onOk = null;
	private System.Action m_onCancel = null;

	public void Show(string text, string buttonOk, System.Action onOk = null)
	{
		Show(text, buttonOk, null, onOk);
	}

	public void Show(string text, string buttonOk, string buttonCancel, System.Action onOk = null, System.Action onCancel = null)
	{
		m_onOk = onOk;
		m_onCancel = onCancel;
		Control("Text").Text = text;
		Control("Ok").Text = buttonOk;
		Control("Cancel").Text = buttonCancel ?? "";
		Control("Cancel").Visible = buttonCancel != null;
		Gui.Visible = true;
		Gui.Clickable = true;
	}

	void OnClickOk(IGuiControl control)
	{
		Close(m_onOk);
	}

	void OnClickCancel(IGuiControl control)
	{
		Close(m_onCancel);
	}

	private void Close(System.Action callback)
	{
		Gui.Visible = false;
		Gui.Clickable = false;
		if (callback != null)
			callback();
	}
}
