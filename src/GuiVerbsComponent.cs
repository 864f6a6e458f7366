using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PowerTools;
using PowerTools.Quest;

public class GuiVerbsComponent : MonoBehaviour
{
	[SerializeField] private Color m_textCol = Color.white;
	[SerializeField] private Color m_textHighlightCol = Color.white;
	[SerializeField] private Color m_textActionCol = Color.white;

	[Tooltip("If true, inventory can be scrolled moving the mouse wheel")]
	[SerializeField] private bool m_scrollInventoryByMouseWheel = true;
	[Tooltip("If true, inventory can be wheel-scrolled even when the cursor is not on it")]
	[SerializeField] private bool m_scrollByMouseWheelAnywhere = false;
	[SerializeField] private AudioSetting[] m_audioSettings;
	[Header("Object References")] 
	[SerializeField] private QuestText m_text;
	[SerializeField] private GuiInventoryPanel m_inventoryPanel;
	[SerializeField] private GuiSimpleButton m_btnSound;
	[SerializeField] private GuiSimpleButton m_btnQuit;
	[SerializeField] private GuiSimpleButton m_btnSave;
	[Header("Verb buttons in enum order")]
	[SerializeField] private QuestText[] m_verbText = null;
	private int m_audioSetting = 0;

	[System.Serializable]
	private class AudioSetting {
		public float m_volume = 0.0f;
		public Sprite m_buttonsprite = null;
		public Sprite m_buttonspriteHover = null;
	}

	public void OnVerbClick(string verb)
    {
		if(PowerQuest.Get.GetBlocked()) return;

		PowerQuest.Get.ActiveInventory = null;
		PowerQuest.Get.Verb = (eVerb)System.Enum.Parse (typeof(eVerb), verb);
    }

	public void OnBtnSave()
	{
		if(PowerQuest.Get.GetBlocked()) return;

		if(PowerQuest.Get.GetCurrentRoom().ScriptName != "Title"){
			GlobalScript.Script.WallClock.Stop();
			GlobalScript.Script.CounterGameTime += GlobalScript.Script.WallClock.Elapsed;
			Debug.Log(GlobalScript.Script.CounterGameTime);
			GlobalScript.Script.WallClock.Reset();
			GlobalScript.Script.WallClock.Start();
			
			PowerQuest.Get.Save(1, "SaveGame");
			PowerQuest.Get.Display("Partita salvata!", 1);
		}
	}

	public void OnBtnSound()
	{
		if(PowerQuest.Get.GetBlocked()) return;

		m_audioSetting = (int)Mathf.Repeat(m_audioSetting + 1, m_audioSettings.Length);
		m_btnSound.SetSprites(m_audioSettings[m_audioSetting].m_buttonsprite, m_audioSettings[m_audioSetting].m_buttonspriteHover);
		PowerQuest.Get.Settings.Volume = m_audioSettings[m_audioSetting].m_volume;
	}

	public void OnBtnQuit()
	{
		GuiPrompt.Script.Show(SystemText.Localize("Sicuro/a di voler uscire? (il gioco verrà salvato)", 443), SystemText.Localize("Si, basta!", 444), SystemText.Localize("No, resto!", 458), () =>{
			
			if(PowerQuest.Get.GetBlocked()) return;
			// In the title the timer is not stopped
			if(PowerQuest.Get.GetCurrentRoom().ScriptName != "Title"){
				GlobalScript.Script.WallClock.Stop();
			}

			GlobalScript.Script.CounterGameTime += GlobalScript.Script.WallClock.Elapsed;
			Debug.Log(GlobalScript.Script.CounterGameTime);

			PowerQuest.Get.Save(1, "SaveOnQuit");
			Application.Quit();

			#if UNITY_EDITOR
			UnityEditor.EditorApplication.isPlaying = false;
			#endif
		});
	}

    private void Start()
	{
		float volume = PowerQuest.Get.Settings.Volume;
		for(int i = 0; i < m_audioSettings.Length; i++) {
			if(m_audioSettings[i].m_volume <= volume)
				m_audioSetting = i;
		}
		m_btnSound.SetSprites(m_audioSettings[m_audioSetting].m_buttonsprite, m_audioSettings[m_audioSetting].m_buttonspriteHover);

		m_inventoryPanel.ScrollByMouseWheel = m_scrollInventoryByMouseWheel;
		m_inventoryPanel.ScrollByMouseWheelAnywhere = m_scrollByMouseWheelAnywhere;

		System.Array.ForEach(m_verbText, (QuestText item) => {
			const float TEXT_OUTLINE_COLOR_INTENSITY = 0.5f;
            var textOutline = item.GetOutline();
            textOutline.m_color = new Color(m_textCol.r * TEXT_OUTLINE_COLOR_INTENSITY, m_textCol.g * TEXT_OUTLINE_COLOR_INTENSITY, m_textCol.b * TEXT_OUTLINE_COLOR_INTENSITY);
        	item.SetOutline(textOutline);
        });
	}

	private void Update()
	{		
		m_text.text = PowerQuest.Get.GetVerbDescription();
		m_text.color = PowerQuest.Get.GetVerbSequenceActive() && PowerQuest.Get.Verb != eVerb.None ? m_textActionCol : m_textCol;
		
		if(PowerQuest.Get.GetVerbSequenceActive() || PowerQuest.Get.GetCurrentDialog() != null) {
			System.Array.ForEach(m_verbText, (QuestText item) => {
				item.color = m_textCol;
			});
			return; 
		}

		if(m_btnSound?.IsMouseOver() ?? false) {
			m_text.text = SystemText.Localize(m_btnSound.Description);
		} else if(m_btnQuit?.IsMouseOver() ?? false) {
			m_text.text = SystemText.Localize(m_btnQuit.Description);
		} else if(m_btnSave?.IsMouseOver() ?? false) {
			m_text.text = SystemText.Localize(m_btnSave.Description);
		}

		// Detect the default verb of the hovered clickable
		IQuestClickable hovClickable = PowerQuest.Get.GetMouseOverClickable();
		var defaultVerb = PowerTools.Quest.eVerb.None;
		if(hovClickable != null && !PowerQuest.Get.GetBlocked())
		{
			defaultVerb = hovClickable.DefaultVerb;
		}
		Vector2 vecMousePosition = (Vector2)PowerQuest.Get.GetCameraGui().ScreenToWorldPoint(Input.mousePosition.WithZ(0.0f));
		for(int i = 0; i < m_verbText.Length; i++) {
			bool highlight = (i + 1 == (int)defaultVerb);

			// Also highlight verbs when the cursor is over their parent
			var txtRecTransf = m_verbText[i].transform.parent.GetComponent<RectTransform>();
			Rect textRect = new Rect(txtRecTransf.rect){x = txtRecTransf.position.x, y = txtRecTransf.position.y};
			if (textRect.Contains(vecMousePosition))
				highlight = true;

			m_verbText[i].color = highlight ? m_textHighlightCol : m_textCol;
		}
	}
}
