using System;
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using DRADEVO;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using inv = PowerScript.I;

public class GlobalScript : GlobalScriptBase<GlobalScript>
{
	// Local Game data (everything not covered by Steam API)
	public LocalStats LGD;

	// Wall clock of current game instance
	public Stopwatch WallClock = new Stopwatch();

	// Wall clock all time
	public TimeSpan CounterGameTime;

	// List of flags that needs to not call the SaveLoadSystem
	private Dictionary<string, bool> flags = new Dictionary<string, bool>() {
		{ "SlingshotLoaded"	, false }, 	// loaded with hammer/nail
		{ "HornBellowsUsed"	, false }	// used to trigger reaction in put needle on record in room will
	};
  
	public ePlantStatuses m_plantStatus;

	private string[] m_unhandledInteract;
	private string[] m_unhandledLookAt;
	private string[] m_unhandledUseInvInv;
	private string[] m_unhandledGive;
	private string[] m_unhandledOpen;
	private string[] m_unhandledClose;
	private string[] m_unhandledPickUp;
	private string[] m_unhandledPull;
	private string[] m_unhandledPush;
	private string[] m_unhandledTalkTo;
	private bool m_clickDisabled = false;

	/// <summary>
	/// This property can be used to disable clicking 
	/// </summary>
	public bool clickDisabled
	{
		get { return m_clickDisabled; }
		set { m_clickDisabled = value; }
	}
  
	private bool m_forceWalking = true;

	private float clicked = 0;
	private float clicktime = 0;
	private float clickdelay = 0.5f;

	private IQuestClickable m_lastClickedObject;

	/// <summary>
	/// Convenience function for SaveLoadSystem dependent modules. Sets a Flag
	/// </summary>
	public void Flag(string s) {
		this.flags[s] = true;
	}

	/// <summary>
	/// Convenience function for SaveLoadSystem dependent modules. Unsets a Flag
	/// </summary>
	public void Unflag(string s) {
		this.flags[s] = false;
	}

	/// <summary>
	/// Convenience function for SaveLoadSystem dependent modules. Toggles a Flag
	/// </summary>
	public void Toggle(string s) {
		this.flags[s] = !this.flags[s];
	}

	/// <summary>
	/// Convenience function for SaveLoadSystem dependent modules. Gets a Flag
	/// </summary>
	public bool Flagged(string s) {
		// An unknown key reads as false, but Toggle would throw KeyNotFoundException for it. Only
		// Flag and Unflag create new keys.
		if (!this.flags.ContainsKey(s)) {
			return false;
		}
		return this.flags[s];
	}

	/// <summary>
	/// Picks a random string from a list of strings
	/// </summary>
	/// <returns>A string of the selected message</returns>
	/// <param name="s">The strings to pick from.</param>
	public string RandomString(string[] s) {
		// Random.Range with int bounds excludes the upper bound, so every index from 0 to Length -
		// 1 can be picked. An empty array would throw.
		return s[UnityEngine.Random.Range(0, s.Length)];
	}

	/// <summary>
	/// Reinitializes the strings. To be used after language change
	/// </summary>
	public void ReinitializeStrings() {
		// InitializeStrings only builds the arrays when m_unhandledInteract is null, so clearing
		// that one field is enough to rebuild every list in the current language.
		m_unhandledInteract = null;
		InitializeStrings();
	}

	/// <summary>
	/// Overwrite string group fallbacks
	/// </summary>
	public void InitializeStrings() {
		// All the arrays are built together under this single check. Any new reply list must be
		// added inside this block.
		if (m_unhandledInteract == null) {
			m_unhandledInteract = new string[] {
				SystemText.Localize("Non posso farlo.", 299),
				SystemText.Localize("Non funziona.", 300),
				SystemText.Localize("Non è successo niente.", 301),
				SystemText.Localize("Non ha avuto effetto.", 302),
				SystemText.Localize("Non ha senso.", 303)
			};
			m_unhandledLookAt = new string[] {
				SystemText.Localize("Sembra normale.", 304),
				SystemText.Localize("Non è niente di che.", 305),
				SystemText.Localize("Non è molto interessante.", 306),
				SystemText.Localize("Non è niente di eccezionale.", 307),
				SystemText.Localize("Non c'è niente di insolito.", 308),
				SystemText.Localize("Mi lascia piuttosto indifferente.", 309),
				SystemText.Localize("Non sono affatto colpito.", 310),
				SystemText.Localize("Ha un aspetto ordinario.", 311)
			};
			m_unhandledUseInvInv = new string[] {
				SystemText.Localize("Non ha senso.", 312),
				SystemText.Localize("Non vedo come possa funzionare.", 313),
				SystemText.Localize("Non vedo come.", 314),
				SystemText.Localize("Non posso usarli assieme.", 315),
				SystemText.Localize("Non c'è modo di farlo.", 316),
				SystemText.Localize("Meglio di no.", 317),
				SystemText.Localize("Non posso farlo.", 318),
				SystemText.Localize("Non funziona.", 319),
				SystemText.Localize("Potrebbe essere pericoloso.", 320),
				SystemText.Localize("Non mi sembra una buona idea.", 321),
				SystemText.Localize("Non è proprio una mossa astuta.", 322),
				SystemText.Localize("Non mi pare un'idea brillante.", 323),
				SystemText.Localize("Non funzionerà mai.", 324),
				SystemText.Localize("Questi oggetti non sono pensati per funzionare assieme.", 325),
				SystemText.Localize("Le leggi della fisica impediscono questa combinazione.", 326)
			};
			m_unhandledGive = new string[] {
				SystemText.Localize("Farei meglio a tenerlo.", 327),
				SystemText.Localize("Potrei averne bisogno più tardi.", 328),
				SystemText.Localize("Potrebbe essermi utile in futuro.", 329),
				SystemText.Localize("Potrebbe rivelarsi utile più tardi.", 330),
				SystemText.Localize("No, mi piace!", 331),
				SystemText.Localize("No, lo voglio tutto per me!", 332),
				SystemText.Localize("Non lo darò a nessuno!", 333),
				SystemText.Localize("Meglio di no.", 334),
				SystemText.Localize("Potrei pentirmene.", 335),
				SystemText.Localize("Non lo cederò mai gratis!", 336),
				SystemText.Localize("No!", 337),
				SystemText.Localize("No, mi ci sono affezionato!", 338),
				SystemText.Localize("Preferisco di no.", 339),
				SystemText.Localize("È il mio tesssooorooooo...", 340)
			};
			m_unhandledOpen = new string[] {
				SystemText.Localize("Non sembra aprirsi.", 341),
				SystemText.Localize("Non posso aprirlo.", 342),
				SystemText.Localize("È già aperto abbastanza.", 343)
			};
			m_unhandledClose = new string[] {
				SystemText.Localize("Non sembra chiudersi.", 344),
				SystemText.Localize("Non posso chiuderlo.", 345),
				SystemText.Localize("È già chiuso abbastanza.", 346)
			};
			m_unhandledPickUp = new string[] {
				SystemText.Localize("Non posso raccoglierlo.", 347),
				SystemText.Localize("Non mi ci sta in tasca.", 348),
				SystemText.Localize("Non voglio portarmelo appresso.", 349),
				SystemText.Localize("Ho già abbastanza robaccia.", 350),
				SystemText.Localize("Mi hai preso per un raccattatore compulsivo?", 351),
				SystemText.Localize("Non lo voglio toccare!", 352)
			};
			m_unhandledPull = new string[] {
				SystemText.Localize("Non posso tirarlo.", 353),
				SystemText.Localize("Non posso muoverlo.", 354),
				SystemText.Localize("Sta bene dove sta.", 355),
				SystemText.Localize("Mi sembra al suo posto.", 356),
				SystemText.Localize("Meglio non spostarlo.", 357)
			};
			m_unhandledPush = new string[] {
				SystemText.Localize("Non posso spingerlo.", 358),
				SystemText.Localize("Non posso muoverlo.", 359),
				SystemText.Localize("Sta bene dove sta.", 360),
				SystemText.Localize("Mi sembra al suo posto.", 361),
				SystemText.Localize("Meglio non spostarlo.", 362)
			};
			m_unhandledTalkTo = new string[] {
				SystemText.Localize("Ciao", 363),
				SystemText.Localize("Ehilà", 367),
				SystemText.Localize("Come va", 370),
				SystemText.Localize("Come butta", 371)
			};
		}
	}

	public void OnGameStart()
	{
		Debug.Log("*** GAME STARTED ***");

		// Calling this here catches orientation changes through automatic screen rotation issues on build
		// since Update is not calling Screen.SetResolution, which will default to the previous one (since Linux doesn't save
		// the resolution, see comments on FixLinuxScreenIssues below)
		FixLinuxScreenIssues(Screen.fullScreenMode);
		FixWindowsScreenIssues(Screen.fullScreenMode);

		// Initialize cheat code flags
		cheatCodeTimeDiff = cheatCodeTimeGap;

		// Show verbs in debug only
		if (Debug.isDebugBuild)
			PowerScript.G.Verbs.Visible = true;

		// This method is invoked regardless of the fact that an achievement is already unlocked
		// Must be called *before* LoadGameState where the general stats are reset to 0
		SetAchievementDonor();

		LGD = new LocalStats(System.IO.Path.Combine(PowerQuest.Get.GetSaveDirectory(), "Stats.dat"));
	}

	public void OnPostRestore(int version)
	{
		// Poor man's OnPostDeserialize cleanup
		ReinitializeStrings();

		// Reset wall clock
		WallClock.Reset();
		WallClock.Start();

		// Reload LocalGameData
		LGD = new LocalStats(System.IO.Path.Combine(PowerQuest.Get.GetSaveDirectory(), "Stats.dat"));
	}

	///<summary>Called every time the player enters a room after it finishes fading in</summary>
	public void OnEnterRoom()
	{
	}

	///<summary>Called after OnEnterRoom() finishes fading in the room</summary>
	public IEnumerator OnEnterRoomAfterFade()
	{
		yield return E.Break;
	}

	///<summary>Called every time the player exits a room</summary>
	public IEnumerator OnExitRoom(IRoom oldRoom, IRoom newRoom)
	{
		yield return E.Break;
	}

	///<summary>Called at the end of game update before Blocking scripts (Dialog Branching etc.) are processed</summary>
	public IEnumerator UpdateBlocking()
	{
		// The cheat only sets a flag in Update, and the cutscene runs here, where blocking
		// coroutines are allowed. The flag is cleared after the sequence finishes, so it cannot
		// start again while it is playing.
		if (cheatCodeActive) {
			yield return PowerScript.C.Player.WaitForTransition();
			yield return ExecuteCheatCode();
			cheatCodeActive = false;
		}
		yield return E.Break;
	}


	/// <summary>
	/// Keeps track of keyboard verbs, cheat codes and double click
	/// Also has some debug sugar to help designers.
	/// </summary>
	public void Update()
	{
		// If screen changes after Start, fix it (which can happen more than once). It's ugly but covers it all
		if (setScreenMode != Screen.fullScreenMode) {
			// Switching full screen mode at runtime reapplies the platform fixes once for each
			// change, tracked through setScreenMode.
			FixLinuxScreenIssues(Screen.fullScreenMode);
			FixWindowsScreenIssues(Screen.fullScreenMode);
			setScreenMode = Screen.fullScreenMode;
		}

		// Track doubleclick
		bool doubleClick = DoubleClick();

		// UberAlpha Default KBActions
		if (!E.GetBlocked()) {
			eVerb tmp = E.Verb;
			if (Input.GetKeyDown(KeyCode.Q))
			{
				E.Verb = eVerb.Give;
			}
			else if (Input.GetKeyDown(KeyCode.W))
			{
				E.Verb = eVerb.PickUp;
			}
			else if (Input.GetKeyDown(KeyCode.E))
			{
				E.Verb = eVerb.Use;
			}
			else if (Input.GetKeyDown(KeyCode.A))
			{
				E.Verb = eVerb.Open;
			}
			else if (Input.GetKeyDown(KeyCode.S))
			{
				E.Verb = eVerb.LookAt;
			}
			else if (Input.GetKeyDown(KeyCode.D))
			{
				E.Verb = eVerb.Push;
			}
			else if (Input.GetKeyDown(KeyCode.Z))
			{
				E.Verb = eVerb.Close;
			}
			else if (Input.GetKeyDown(KeyCode.X))
			{
				E.Verb = eVerb.TalkTo;
			}
			else if (Input.GetKeyDown(KeyCode.C))
			{
				E.Verb = eVerb.Pull;
			}

			// If verb changed, clear un-committed actions like dragging an inventory item onto the screen
			if (E.Verb != tmp) {
				// Changing the verb drops the held inventory item so it is not used with the new
				// verb.
				PowerScript.I.Active = null;
			}
		}

		// Checks for cheat codes
		cheatCodeTimeDiff -= Time.deltaTime;
		if (cheatCodeTimeDiff < 0) {
			cheatCodeBuffer = "";
		}

		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			CheatCodeAddToBuffer("U");

		} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
			CheatCodeAddToBuffer("D");

		} else if (Input.GetKeyDown(KeyCode.LeftArrow)) {
			CheatCodeAddToBuffer("L");

		} else if (Input.GetKeyDown(KeyCode.RightArrow)) {
			CheatCodeAddToBuffer("R");

		} else if (Input.GetKeyDown(KeyCode.A)) {
			CheatCodeAddToBuffer("A");

		} else if (Input.GetKeyDown(KeyCode.B)) {
			CheatCodeAddToBuffer("B");

		} else if (Input.anyKeyDown) {
			// Invalid cheat code
			cheatCodeBuffer = "";
		}

		// Check cheat code matches
		CheatCodeCheckPattern();

		// DEBUG FUNCTIONS

		// Show mouse
		if (Input.GetKeyDown(KeyCode.Tab))
		{
			UnityEngine.Cursor.visible = true;
			UnityEngine.Cursor.lockState = CursorLockMode.None;
		}

		// Mouse double click handling
		if (PowerScript.C.Plr.Walking && doubleClick && !m_forceWalking)
		{
			PowerScript.C.Plr.StopWalking();
		}
		if (!PowerScript.C.Plr.Walking)
		{
			m_forceWalking = true;
		}

		// Debug Keys
		if (PowerQuest.GetDebugKeyHeld())
		{
			// Flip Grandma between Kitchen and Living Room
			if (Input.GetKeyDown(KeyCode.M))
			{
				if (PowerScript.C.Grandma.Room == PowerScript.R.Kitchen)
					CharacterScript<CharacterGrandma>.Script.MoveToLivingRoom();
				else
					CharacterScript<CharacterGrandma>.Script.MoveToKitchen();
			}

			// Set pot feed count to something that makes from none to max feedings easy to check
			// All > 0
			if (Input.GetKeyDown(KeyCode.P)) {
				RoomScript<RoomBasement>.Script.potFeedCount["A"] = 4;
				RoomScript<RoomBasement>.Script.potFeedCount["E"] = 1;
				RoomScript<RoomBasement>.Script.potFeedCount["L"] = 1;
			}
			// One or none
			if (Input.GetKeyDown(KeyCode.O)) {
				RoomScript<RoomBasement>.Script.potFeedCount["A"] = 1;
				RoomScript<RoomBasement>.Script.potFeedCount["E"] = 1;
				RoomScript<RoomBasement>.Script.potFeedCount["L"] = 1;
			}
			// Random (1 to 9)
			if (Input.GetKeyDown(KeyCode.R)) {
				int val = UnityEngine.Random.Range(1, 10);
				RoomScript<RoomBasement>.Script.potFeedCount["A"] = 4 * val;
				RoomScript<RoomBasement>.Script.potFeedCount["E"] = val;
				RoomScript<RoomBasement>.Script.potFeedCount["L"] = val;
			}

			// Hold F1 to write the version number in the bottom left
			if (Input.GetKey(KeyCode.F1)) {
				E.Display("v" + Application.version, -1);
			}
		}

		// WINDOWED MODE
		if (Input.GetKeyDown(KeyCode.F11) && Application.platform == RuntimePlatform.LinuxPlayer) {
			// Only Linux players get the F11 toggle. Update then reapplies the resolution fix for
			// the new mode.
			Screen.fullScreenMode = Screen.fullScreenMode == FullScreenMode.FullScreenWindow ? FullScreenMode.Windowed : FullScreenMode.FullScreenWindow;
		}
	}

	// In Linux when switching between window and full screen mode, the game loses aspect ratio unless on Ubuntu >= 20.04
	// Since I can't debug that, I shouldn't use that so my workaround is to set the screen to the maximum supported
	// resolution when going into full screen.
	// Also, Linux doesn't save whatever resolution you set in the game between runs!!
	// Meaning, if you change it programatically, you're forced to that resolution no matter what your preferences say :(
	private void FixLinuxScreenIssues(FullScreenMode currentScreenMode) {
		// this applies only to Linux builds and not Unity Editor
		if (Application.platform == RuntimePlatform.LinuxPlayer) {
			if (currentScreenMode == FullScreenMode.FullScreenWindow) {
				// There is no normalized way to run in full screen windowed, e.g. in most Linux OSs
				// since it requires a resolution change to be invoked, unfortunately.
				// Since I can't detect which is the current desktop resolution in Unity, I simply rely
				// on the maximum resolution supported right now and may fail on weird aspect ratios
				Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
			} else {
				// Windowed mode (and Start call)
				Screen.SetResolution(Screen.width, Screen.height, false);
			}
		}
	}

	// This intercepts the automatic hardware screen rotation which defaults to windowed with no fullscreen support
	private void FixWindowsScreenIssues(FullScreenMode currentScreenMode) {
		if (Application.platform == RuntimePlatform.WindowsPlayer) {
			if (currentScreenMode == FullScreenMode.FullScreenWindow) {
				// Windows uses fixed 16:9 sizes: 1920x1080 for full screen and 960x540 for a
				// window.
				Screen.SetResolution(1920, 1080, true);
			} else {
				Screen.SetResolution(960, 540, false);
			}
		}
	}


	/// <summary>
	/// Cheat codes checking logic
	/// </summary>
	private FullScreenMode setScreenMode;

	private void CheatCodeAddToBuffer(string c) {
		cheatCodeTimeDiff = cheatCodeTimeGap;
		cheatCodeBuffer = cheatCodeBuffer + c;
	}

	private void CheatCodeCheckPattern() {
		// EndsWith lets any earlier wrong input that is still in the buffer be ignored. Only the
		// last ten keys have to match.
		if (cheatCodeBuffer != null && cheatCodeBuffer.EndsWith(cheatCode)) {
			cheatCodeActive = true;
			cheatCodeBuffer = "";
		}
	}

	public int cFingers = 0; // the number of fingers lost with the cheat code
	private string cheatCode = "UUDDLRLRBA";
	private string cheatCodeBuffer = "";
	private float cheatCodeTimeGap = 2f; // time between keypresses in seconds to be considered a cheat code attempt
	private float cheatCodeTimeDiff = 0;
	private bool cheatCodeActive = false;

	private IEnumerator ExecuteCheatCode() {
		// Play EasterEgg music
		AudioHandle CurrentMusic = SystemAudio.Get.GetActiveMusicHandle();

		CurrentMusic.Pause();
		yield return E.WaitSkip(1.5f);

		AudioHandle mEgg = SystemAudio.Play("MasterEgg");

		yield return PowerScript.C.Player.FourthWallDown();

		yield return E.WaitSkip(1.5f);
		yield return PowerScript.C.Will.Say("Ehi, ma che succede?!", 705);
		yield return PowerScript.C.Player.FaceAway();
		yield return E.WaitSkip(0.5f);
		yield return PowerScript.C.Player.FaceRight();
		yield return PowerScript.C.Will.Say("Sento l'impulso di...", 706);
		yield return E.WaitSkip(1f);

		yield return PowerScript.C.Player.PlayAnimation("EEGraySkullWield");
		// AnimTalk is swapped for each pose and must be restored to "Talk" at the end, or later
		// dialogue keeps using the easter egg animation.
		PowerScript.C.Player.AnimTalk = "EEGraySkullWieldTalk";
		yield return PowerScript.C.Player.Say("Per il potere di Grayskull!", 2);
		yield return PowerScript.C.Player.PlayAnimation("EEGraySkullLightning");
		yield return PowerScript.C.Player.PlayAnimation("EEGraySkullPower");
		PowerScript.C.Player.AnimTalk = "EEGraySkullPowerTalk";
		yield return PowerScript.C.Player.Say("A ME IL POTEEEREEEEE!!!", 8);
		yield return PowerScript.C.Player.PlayAnimation("EEGraySkullScheathe");
		PowerScript.C.Player.AnimTalk = "Talk";

		yield return PowerScript.C.Player.FaceDown();
		yield return PowerScript.C.Will.Say("WOW! Ora ho vite infinite e tutte le armi!!!", 707);
		yield return PowerScript.C.Will.Say("Puoi essere fiero di te!", 708);

		yield return PowerScript.C.Player.FourthWallUp();

		SystemAudio.Stop(mEgg, 1f);
		// The previous music resumes once the egg music has faded out over 1 s.
		yield return E.WaitSkip(1.2f);
		CurrentMusic.UnPause();

		// The occurrence counter ensures the achievement is granted only the first time, however
		// often the cheat is entered.
		if (E.GetOccurrenceCount("EasterEgg2022") < 1) {
			E.Occurrence("EasterEgg2022");
			SetAchievement("A_CHEATER", true);
		}
        
		yield return E.Break;
	}

	public IEnumerator OnAnyClick() {
		// Hide mouse
		UnityEngine.Cursor.visible = false;
		UnityEngine.Cursor.lockState = CursorLockMode.Confined;

		yield return E.Break;
	}

	public IEnumerator OnWalkTo() {
		yield return E.Break;
	}

	public void OnMouseClick(bool leftClick, bool rightClick) {
		if (m_clickDisabled)
			return;

		bool mouseOverClickable = (E.GetMouseOverClickable() != null);
		// The last clicked object is recorded only for scene and inventory targets. The fallbacks
		// below use it as the target for their reply.
		if (E.GetMouseOverType() != eQuestClickableType.None && E.GetMouseOverType() != eQuestClickableType.Gui)
		{
			m_lastClickedObject = E.GetMouseOverClickable();
		}
		else
		{
			m_lastClickedObject = null;
		}

		// sequence active
		if (E.GetVerbSequenceActive()) {
			if (E.GetMouseOverType() == eQuestClickableType.Gui || E.GetMouseOverType() == eQuestClickableType.Inventory) {
				// deselect
				PowerQuest.Get.CancelCurrentInteraction();
				PowerScript.C.Plr.StopWalking();
			} else {
				// jump to current verb
				E.ProcessClick(eQuestVerb.Walk);
			}

			PowerScript.I.Active = null;
			
			// Walking Character means sequence cancelled than walk (which is fair), but if on standing the cursor wouldn't reset to noun anymore
			// which is confusing, and thus we cancel that sequence with current verb on hold too
			E.Verb = eVerb.None;
			return;
		}

		// If there is no mouse over, deselect the inventory item
		if (PowerScript.C.Player.HasActiveInventory || E.Verb != eVerb.None) {
			if ((!mouseOverClickable && leftClick) || Cursor.NoneCursorActive) {
				PowerScript.I.Active = null;
				E.Verb = eVerb.None;
				return;
			}
		}

		// Cancel if clicked on active verb itself
		if (!Cursor.NoneCursorActive) {
			// On the GUI only a right click is handled, and it only clears the selection. Left
			// clicks on the GUI are left to the GUI itself.
			if (E.GetMouseOverType() == eQuestClickableType.Gui) { // on GUI not all verbs are shown; disable CursorActive in right click instead
				if (rightClick) {
					PowerScript.I.Active = null;
					E.Verb = eVerb.None;
					return;
				}
			} else if (E.ActiveInventory == null || E.ActiveInventory != E.GetMouseOverClickable()) {
				if (leftClick) {
					if (mouseOverClickable) {
						// If we have a cursor object selected, process a use with it
						if (PowerScript.C.Player.HasActiveInventory && !Cursor.InventoryCursorOverridden) {
							E.ProcessClick(eQuestVerb.Inventory);
						} else if ((E.Verb == eVerb.None || E.Verb == eVerb.PickUp) // Allow automatic inventory use if verb none or pickup
							&& (E.GetMouseOverType() == eQuestClickableType.Inventory)) { // and verb inventory
							E.Verb = eVerb.Use;
							E.ProcessClick(eQuestVerb.Use);
						} else if (E.Verb == eVerb.None) {
							E.Verb = eVerb.None;
							E.ProcessClick(eQuestVerb.Use);
						} else if (E.VerbIsLookAt) {
							E.ProcessClick(eQuestVerb.Look);
						} else {
							E.ProcessClick(eQuestVerb.Use);
						}
					} else {
						E.Verb = eVerb.None;
						E.ProcessClick(eQuestVerb.Walk);
					}
				} else if (rightClick) {
					// A right click first clears any selected verb or item. Only when nothing is
					// selected does it run the object's default verb.
					if (E.ActiveInventory != null || E.Verb != eVerb.None) {
						E.Verb = eVerb.None;
						E.ActiveInventory = null;
					} else if (mouseOverClickable && E.GetMouseOverClickable().DefaultVerb != eVerb.None) {
						E.Verb = E.GetMouseOverClickable().DefaultVerb;
						if (E.VerbIsLookAt) {
							E.ProcessClick(eQuestVerb.Look);
						} else {
							E.ProcessClick(eQuestVerb.Use);
						}
					}
				}
			}
		}
	}

	public void ForceWalking()
	{
		m_forceWalking = true;
	}

	public void AllowTeleport()
	{
		m_forceWalking = false;
	}

	/// <summary>
	/// Tracks the double mouse click
	/// </summary>
	private bool DoubleClick()
	{
		// This is called every frame from Update, so the counter and timestamp persist between
		// frames. A double click is a second press within clickdelay (0.5 s) of the first one.
		if (Input.GetMouseButtonDown(0))
		{
			clicked++;
			if (clicked == 1)
			{
				clicktime = Time.time;
			}
		}

		// A successful detection resets the counter, so a triple click counts as one double click
		// followed by a new first press.
		if (clicked > 1 && Time.time - clicktime <= clickdelay)
		{
			clicked = 0;
			clicktime = 0;
			return true;
		} else if (clicked > 2 || Time.time - clicktime > clickdelay)
			clicked = 0;

		return false;
	}

	public IEnumerator EventFallback()
	{
		yield return UnhandledInteract(m_lastClickedObject);
		yield return E.Break;
	}

	public IEnumerator LookFallback()
	{
		yield return UnhandledLookAt(m_lastClickedObject);
		yield return E.Break;
	}

	/// <summary>
	/// Fallbacks for reactions
	/// </summary>
	public IEnumerator UnhandledInteract(IQuestClickable mouseOver)
	{
		InitializeStrings();

		// If an inventory item wasn't handled by any script with Use or Give, make it the active item
		if (mouseOver.ClickableType == eQuestClickableType.Inventory) {
			if (E.Verb == eVerb.Use || E.Verb == eVerb.Give) {
				PowerScript.I.Active = (mouseOver as IInventory);
				yield break;
			}
		}

		// If the current scene is TitleScript, exit because it doesn't locate Player
		if (PowerScript.R.Current.ScriptName == "Title")
		{
			yield break;
		}

		// If the Verb we clicked on is walk to, have the player go there
		if (E.VerbIsWalkTo)
		{
			E.ProcessClick(eQuestVerb.Walk, mouseOver, E.GetLastWalkTo());
		}
		// Otherwise they can't do that.
		else
		{
			// Special handling for different verbs that are able to be used on objects in the scene canvas
			if (E.VerbIsOpen)
			{
				yield return PowerScript.C.Player.FaceClicked();
				yield return PowerScript.C.Player.Say(RandomString(m_unhandledOpen));
			}
			else if (E.VerbIsClose)
			{
				yield return PowerScript.C.Player.FaceClicked();
				yield return PowerScript.C.Player.Say(RandomString(m_unhandledClose));
			}
			else if (E.VerbIsTalkTo)
			{
				yield return PowerScript.C.Player.FaceClicked();
				// The reply joins a random greeting with the localized name of the target.
				string obj = SystemText.Localize(mouseOver.Description);
				string msg = RandomString(m_unhandledTalkTo);
				yield return PowerScript.C.Player.Say(msg + " " + obj + "!", 6);
			}
			else if (E.VerbIsPush)
			{
				yield return PowerScript.C.Player.FaceClicked();
				yield return PowerScript.C.Player.Say(RandomString(m_unhandledPush));
			}
			else if (E.VerbIsPull)
			{
				yield return PowerScript.C.Player.FaceClicked();
				yield return PowerScript.C.Player.Say(RandomString(m_unhandledPull));
			}
			else if (E.VerbIsPickUp)
			{
				yield return PowerScript.C.Player.FaceClicked();
				yield return PowerScript.C.Player.Say(RandomString(m_unhandledPickUp));
			}
			else
			{
				yield return PowerScript.C.Player.FaceClicked();
				yield return PowerScript.C.Player.Say(RandomString(m_unhandledInteract));
			}
		}
	}

    /// <summary>
    /// When player looks at something
    /// </summary>
    public IEnumerator UnhandledLookAt(IQuestClickable mouseOver)
	{
		InitializeStrings();

		// Exit if in Title Screen.
		if (PowerScript.R.Current.ScriptName == "Title")
		{
			yield break;
		}

		yield return PowerScript.C.Player.FaceClicked();
		yield return PowerScript.C.Player.Say(RandomString(m_unhandledLookAt));
	}

	public IEnumerator UnhandledUseInvInv(Inventory invA, Inventory invB)
	{
		InitializeStrings();
		yield return PowerScript.C.Player.Say(RandomString(m_unhandledUseInvInv));
	}

	public IEnumerator UnhandledUseInv(IQuestClickable mouseOver, Inventory item)
	{
		InitializeStrings();

		// Give verb
		if (E.VerbIsGive)
		{
			yield return PowerScript.C.Player.Say(RandomString(m_unhandledGive));
		}
		// Not particularly pretty or extensible, but works; custom message for when using Slingshot on object other than the horn
		else if (item.ScriptName == "Slingshot" || item.ScriptName == "SlingshotUpgraded")
		{
			if (mouseOver.ScriptName != "Horn")
				yield return SlingshotFail();
			else
				yield return PowerScript.C.Player.Say(RandomString(m_unhandledInteract));
		}
		else
		{
			yield return PowerScript.C.Player.Say(RandomString(m_unhandledInteract));
		}
	}
	
	public void SlingshotUnload()
	{
		Unflag("SlingshotLoaded");
		PowerScript.I.Slingshot.Description = "&264 fionda"; // Slingshot
		PowerScript.I.Slingshot.AnimGui = "Slingshot";
		PowerScript.I.SlingshotUpgraded.Description = "&265 fionda potenziata"; // Slingshot upgraded
		PowerScript.I.SlingshotUpgraded.AnimGui = "SlingshotUpgraded";
	}

	public void SlingshotLoad()
	{
		Flag("SlingshotLoaded");
		PowerScript.I.Slingshot.AnimGui = "SlingshotLoaded";
		PowerScript.I.Slingshot.Description = "&266 fionda carica"; // Slingshot loaded
		PowerScript.I.SlingshotUpgraded.AnimGui = "SlingshotUpgradedLoaded";
		PowerScript.I.SlingshotUpgraded.Description = "&267 fionda potenziata carica"; // Slingshot upgraded loaded
	}

	public void UpdateBookCount(IRoom r, IHotspot h)
	{
		Debug.Log("UpdateBookCount");
		// Only the first look at a book is counted, so looking again never inflates the total.
		if (h.FirstLook) {
			E.Occurrence("CounterBooksDiscovered");
			// The hotspot name must be "Book" followed by a number, otherwise int.Parse throws.
			// Offsets keep the IDs unique across rooms: Kitchen books start after 30 and WillRoom
			// books after 34, for 40 in total.
			var bookID = int.Parse(h.ScriptName.Replace("Book", ""));
			if (r.ScriptName == "Kitchen")
				bookID += 30;
			else if (r.ScriptName == "WillRoom")
				bookID += 34;
			LGD.Books.Add(bookID);
			Debug.Log("Serializing book: " + bookID.ToString());
			LGD.Write();
			Debug.Log("Books serialized");
			SetStat("S_BOOKS", LGD.Books.Count, true);
			SetStatDependentAchievement("S_BOOKS", LGD.Books.Count);
			DisplayAchievementProgress("S_BOOKS", (uint)LGD.Books.Count, 40u);
		}
	}

	/// <summary>
	/// Interactions
	/// </summary>
	public IEnumerator SlingshotFail()
	{
		// A loaded slingshot only gets a warning, and only an empty one causes injury. Only the
		// empty case adds to the eyes stat and checks the combo achievement.
		if (Flagged("SlingshotLoaded"))
		{
			yield return PowerScript.C.Player.Say("Meglio di no, potrei causare dei seri danni.", 3);
			yield return PowerScript.C.Player.Say("Devo assicurarmi di aver individuato il bersaglio giusto.", 4);
		}
		else
		{
			yield return PowerScript.C.Player.FaceClicked();
			yield return PowerScript.C.Player.PlayAnimation("ShotSlingFail");
			yield return PowerScript.C.Player.Say("Ahio! Il mio occhio!", 5);
			yield return PowerScript.C.Player.FaceAway();
			yield return PowerScript.C.Player.Say("Dovrò trovare dei proiettili adatti, se voglio combinarci qualcosa.", 7);
			E.Occurrence("CounterEyesGouged");
			SetStat("S_EYES", E.GetOccurrenceCount("CounterEyesGouged"));
			SetStatDependentAchievement("S_EYES", E.GetOccurrenceCount("CounterEyesGouged"));
            
			SetAchievementHighlander();
		}
		yield return E.Break;
	}

	public IEnumerator InvOnRat()
	{
		if (PowerScript.I.Tongs.Active)
		{
			yield return PowerScript.C.WalkToClicked();
			yield return PowerScript.C.FaceClicked();
			// The rat can already be gone. In that case the animation is skipped, but the same
			// line is still spoken.
			if( Prop("Rat").Visible == true )
			{
				yield return PowerScript.C.Player.PlayAnimation("UseLo");
				Prop("Rat").Disable();
			}
			yield return PowerScript.C.Will.Say("Acc! Troppo tardi!", 669);
		}
		else if (PowerScript.I.CupFullFeed.Active || PowerScript.I.CupFullFeedA.Active || PowerScript.I.CupFullFeedE.Active || PowerScript.I.CupFullFeedL.Active ||
				PowerScript.I.CupFullLiquor.Active || PowerScript.I.EnergyBar.Active ||
				PowerScript.I.Flies.Active || PowerScript.I.Mothballs.Active ||
				PowerScript.I.Salami.Active || PowerScript.I.Bread.Active)
		{
			yield return PowerScript.C.WalkToClicked();
			yield return PowerScript.C.FaceClicked();
			yield return PowerScript.C.Player.PlayAnimation("UseLo");
			Prop("Rat").Disable();
	        yield return PowerScript.C.Will.Say("Sembra non gradire.", 670);
		}
		else if (PowerScript.I.Cheese.Active)
		{
			yield return PowerScript.C.Will.Say("Il formaggio è una buona esca, ma non basta per prenderlo in trappola.", 671);
		}
		else if (PowerScript.I.Sock.Active)
		{
			yield return PowerScript.C.Will.Say("Potrei usare il calzino come trappola, ma manca un'esca.", 672);
		}
		else if (PowerScript.I.SockStuffed.Active)
		{
			yield return PowerScript.C.WalkToClicked();
			yield return PowerScript.C.FaceClicked();
			if (!Prop("Rat").Visible)
			{
				yield return PowerScript.C.Will.Say("Acc! Troppo tardi!", 673);
			}
			else
			{
				// Only this branch, where the trap item is consumed, counts as catching the rat
				// for the achievements.
				yield return PowerScript.C.Player.PlayAnimation("UseLo");
				Prop("Rat").Disable();
				PowerScript.I.SockStuffed.Remove(1);
				yield return PowerScript.C.Will.Say("Maledizione! Questa bestiaccia si è fregata tutta la trappola!", 674);

				E.Occurrence("CounterRHRat");
		        SetAchievement("A_RH_RAT", true);
		        SetAchievementFishmaster();
			}
		}
		else
		{
			yield return E.Fallback();
		}
		yield return E.Break;
	}
	public IEnumerator InteractWithRat()
	{
		if (E.VerbIsPickUp)
		{
			yield return PowerScript.C.FaceClicked();
			yield return PowerScript.C.WalkToClicked();
			yield return PowerScript.C.Will.Say("A mani nude? Siamo pazzi?", 675);
		}
		else if (E.VerbIsTalkTo)
		{
			yield return PowerScript.C.FaceClicked();
			yield return PowerScript.C.Will.Say("Quiii, micio micio micio...", 676);
			Prop("Rat").Disable();
			yield return E.WaitSkip(0.5f);
			yield return PowerScript.C.Will.Say("Se l'è presa.", 677);
		}
		else
		{
			yield return E.Fallback();
		}
		yield return E.Break;
	}

	public IEnumerator LookAtRat()
	{
		yield return PowerScript.C.Will.Say("Sono dappertutto...", 678);
		yield return E.Break;
	}

	#region string like colors and positions for easy readability with designers

	public void SetSoundPosition(Vector2 position)
	{
		PowerScript.C.Sound.Room = PowerScript.R.Current;
		PowerScript.C.Sound.SetPosition(position);
		// Text is anchored to the same point as the sound, so captions appear where the sound
		// comes from.
		PowerScript.C.Sound.TextPositionOverride = position;
	}

	public void SetSound(Color color, Vector2 position)
	{
		SetSoundPosition(position);
		PowerScript.C.Sound.TextColour = color;
	}

	public void SetSound(Color color, float posx, float posy)
	{
		SetSound(color, new Vector2(posx, posy));
	}

	#endregion

	/// <summary>
	/// Generic functions
	/// </summary>
	#region GenericFunctions

	public IEnumerator BooksStandardInteraction()
	{
		if (E.VerbIsUse || E.VerbIsOpen)
		{
			yield return PowerScript.C.FaceClicked();
			yield return PowerScript.C.Will.Say("No, sono già abbastanza colto.", 679);
		}
		else if (E.VerbIsPickUp)
		{
			yield return PowerScript.C.FaceClicked();
			yield return PowerScript.C.Will.Say("Non voglio portarmi appresso il fardello della cultura!", 680);
		}
		else if (E.VerbIsPull || E.VerbIsPush)
		{
			yield return PowerScript.C.FaceClicked();
			yield return PowerScript.C.Will.Say("Non ci sono passaggi segreti, ho già provato con tutti i libri.", 681);
		}
		else
		{
			yield return E.Fallback();
		}
		yield return E.Break;
	}

	public Vector2 RandomNeighborCircle(Vector2 center, int rmax, int rmin = 0, eQuadrant q = eQuadrant.ALL)
	{
		// rmin must be strictly below rmax, because (rmax - rmin) is the ring thickness. A zero
		// thickness would always put the point on the inner circle.
		if (rmax < 0 || rmin < 0 || rmax <= rmin)
		{
			throw new Exception("Incompatible values supplied");
		}

		Vector2 r = UnityEngine.Random.insideUnitCircle;
		switch (q)
		{
			// Quadrant selection mirrors the sample instead of resampling, so the distribution
			// inside the chosen half or quarter stays uniform. eQuadrant.ALL and any value not
			// listed fall to the default case and leave r unchanged.
			case eQuadrant.N: if (r.y < 0) r.y *= -1; break;
			case eQuadrant.S: if (r.y > 0) r.y *= -1; break;
			case eQuadrant.E: if (r.x < 0) r.x *= -1; break;
			case eQuadrant.W: if (r.x > 0) r.x *= -1; break;
			case eQuadrant.NE: if (r.x < 0) r.x *= -1; if (r.y < 0) r.y *= -1; break;
			case eQuadrant.NW: if (r.x > 0) r.x *= -1; if (r.y < 0) r.y *= -1; break;
			case eQuadrant.SE: if (r.x < 0) r.x *= -1; if (r.y > 0) r.y *= -1; break;
			case eQuadrant.SW: if (r.x > 0) r.x *= -1; if (r.y > 0) r.y *= -1; break;
			default: break;
		}

		// Points are built as a ring: the direction of r scaled to rmin gives the inner offset,
		// and r scaled by (rmax - rmin) is added on top. For rmin 10, rmax 20 and r = (0.5, 0) the
		// result is (10, 0) + (5, 0) = (15, 0). If r is exactly zero, normalized is zero and the
		// point lands on the center even when rmin > 0.
		Vector2 c = r.normalized * rmin;
		r *= (rmax-rmin);
		r += c;
		// Both axes are rounded to whole units with banker's rounding, so 2.5 becomes 2 and 3.5
		// becomes 4. Rounding can push the length past rmax or below rmin, which is what the next
		// two checks look at.
		r.x = (int) Math.Round(r.x, MidpointRounding.ToEven);
		r.y = (int) Math.Round(r.y, MidpointRounding.ToEven);
		// After clamping, the axes are truncated toward zero, which can only shorten the vector. A
		// point that has been clamped therefore stays inside rmax.
		if (r.magnitude > rmax)
		{
			Debug.Log("Clamp");
			r = Vector2.ClampMagnitude(r, rmax);
			r.x = (int) r.x;
			r.y = (int) r.y;
		}

		// A rounded point can still lie inside rmin. This case is only logged and the point is
		// returned anyway.
		if (r.magnitude < rmin)
		{
			Debug.Log("Magnitude lower than rmin!");
		}
		return (center + r);
	}

	public Vector2 RandomNeighborRect(Vector2 center, int width, int height, int wi = 0, int hi = 0)
	{
		// The inner size must be strictly smaller than the outer one, otherwise the sampling range
		// below would be empty or reversed.
		if (width <= 0 || height <= 0 || wi < 0 || hi < 0 || wi >= width || hi >= height)
		{
			throw new Exception("Incompatible values supplied");
		}

		float width_2 = width / 2f;
		float height_2 = height / 2f;
		float wi_2 = wi / 2f;
		float hi_2 = hi / 2f;

		// get random coords
		float xx = UnityEngine.Random.Range(-(width_2 - wi_2), width_2 - wi_2);
		float yy = UnityEngine.Random.Range(-(height_2 - hi_2), height_2 - hi_2);
		xx += Math.Sign(xx) * wi_2;
		yy += Math.Sign(yy) * hi_2;
		// Coordinates are rounded to whole units with banker's rounding, like
		// RandomNeighborCircle.
		return new Vector2(center.x + (int) Math.Round(xx, MidpointRounding.ToEven), center.y + (int) Math.Round(yy, MidpointRounding.ToEven));
	}

	public Color MakeColor(uint x)
	{
		// The value is read as 0xRRGGBBAA, so alpha is the lowest byte. For example, 0xFF000080 is
		// red at about half alpha, 128/255.
		return new Color(((x & 0xff000000u) >> 24) / 255.0f, ((x & 0x00ff0000u) >> 16) / 255.0f, ((x & 0x0000ff00u) >> 8) / 255.0f, (x & 0x000000ffu) / 255.0f);
	}

	public Color MakeColor(int r, int g, int b, int a = 255)
	{
		// Each channel is masked to its low byte, so 256 wraps to 0 and -1 becomes 255 instead of
		// being clamped.
		return new Color((r&0xff)/255.0f, (g&0xff)/255.0f, (b&0xff)/255.0f, (a&0xff)/255.0f);
	}
	#endregion


	/// <summary>
	/// Stats and Achievements
	/// These run on the store's stats client; the keys are steam specific and would have to be remapped for another store
	/// Note that these will always override potential missing/incompatiblities in the .dat files
	/// and thus can be used for testing
	/// </summary>
    #region Stats and Achievements

	// Help! This project currently uses some magic ID strings for achievements and stats.
	// Please confirm that these ID strings are all-uppercase, no-spaces=allowed, under 128 bytes
	public enum ACHIEVEMENTS {
        A_BOOKWORM,
        A_JOKER,
        A_CROSSWORDS_MASTER,
        A_CHEATER,
        A_SHOOTER,
        A_RELICS,
        A_DMG_NOFINGERS,
        A_DMG_RECIDIVIST,
        A_DMG_NOEYES,
        A_DMG_HYPO,
        A_DMG_TOXIC,
        A_DMG_HEAD,
        A_HIGHLANDER,
        A_RH_NAIL,
        A_RH_RAT,
        A_RH_HORN,
        A_RH_PAPER,
        A_RH_HANDBOOK,
		A_FISHMASTER,
		A_ADVENTURER,
		A_SPEEDRUNNER,
		A_DONOR,
		A_MALNUTRITION,
		A_COLLECTOR,
	}

    public enum STATS {
        S_BOOKS,
        S_JOKES,
        S_CROSSWORDS,
        S_FINGERS,
        S_EYES,
        S_HEAD,
        S_HYPO,
        S_TOXIC,
        S_RELICS,
        S_SHOTS,
		S_REDHERRINGS,
	}

	// The total that each stat's achievement needs; a stat with no total in the game unlocks on
	// the first one.
	private Dictionary<string, KeyValuePair<string, int>> statAchievements = new Dictionary<string, KeyValuePair<string, int>>() {
		{ "S_BOOKS"		, new KeyValuePair<string, int>("A_BOOKWORM", 40) },
		{ "S_JOKES"		, new KeyValuePair<string, int>("A_JOKER", 6) },
		{ "S_CROSSWORDS"	, new KeyValuePair<string, int>("A_CROSSWORDS_MASTER", 6) },
		{ "S_RELICS"		, new KeyValuePair<string, int>("A_RELICS", 3) },
		{ "S_FINGERS"		, new KeyValuePair<string, int>("A_DMG_NOFINGERS", 10) },
		{ "S_EYES"		, new KeyValuePair<string, int>("A_DMG_NOEYES", 2) },
		{ "S_HYPO"		, new KeyValuePair<string, int>("A_DMG_HYPO", 1) },
		{ "S_TOXIC"		, new KeyValuePair<string, int>("A_DMG_TOXIC", 1) },
		{ "S_SHOTS"		, new KeyValuePair<string, int>("A_SHOOTER", 1) }
	};

	public void SetStat(string id, int val, bool store = true)
    {
		Store.StoreStats.SetStat(id, val);
		if (store)
			Store.StoreStats.Store();
	}

	public void SetStat(string id, float val, bool store = true)
    {
	}

	public void GetStat(string id, ref int val)
    {
	}

	public void ResetStat(string id, bool store = true)
    {
		SetStat(id, 0, store);
    }

	public void ResetStats(bool store = true)
    {
	}

	public void SetAchievement(string id, bool store = true)
    {
		// Unlocked once and at once: the combos are checked right after by the callers.
		if (Store.StoreStats.GetAchievement(id))
			return;
		Store.StoreStats.SetAchievement(id);
		if (store)
			Store.StoreStats.Store();
	}

	public void SetAchievements(bool store = true)
    {
	}

	public void GetAchievement(string id, ref bool val)
    {
		val = Store.StoreStats.GetAchievement(id);
	}

	public void ResetAchievement(string id, bool store = true)
    {
    }

	public void ResetAchievements(bool store = true)
    {
	}

	public void ResetAchievementsAndStats()
    {
	}
	
	public void SetStatDependentAchievement(string id, int val)
    {
		if (statAchievements.ContainsKey(id) && val >= statAchievements[id].Value)
			SetAchievement(statAchievements[id].Key, true);
	}

	public void SetAchievementHighlander()
    {
        SetComboAchievement("A_HIGHLANDER", "A_DMG_NOFINGERS", "A_DMG_NOEYES", "A_DMG_HYPO", "A_DMG_TOXIC", "A_DMG_HEAD");
	}
	
	public void SetAchievementFishmaster()
    {
        SetComboAchievement("A_FISHMASTER", "A_RH_HANDBOOK", "A_RH_HORN", "A_RH_NAIL", "A_RH_PAPER", "A_RH_RAT");
    }

    public void SetComboAchievement(string combo, params string[] id)
    {
		bool all = true;
		foreach (string part in id) {
			bool unlocked = false;
			GetAchievement(part, ref unlocked);
			all &= unlocked;
		}
		if (all)
			SetAchievement(combo, true);
	}

	public void SetAchievementDonor()
    {
	}

	public void SetAchievementCollector() {
		// Non-short-circuit & evaluates every item. The achievement requires all of them to have
		// been collected at some point, not held now.
		var nonThemedInv = inv.Bellows.EverCollected &
			inv.Bread.EverCollected &
			inv.Cheese.EverCollected &
			inv.Hammer.EverCollected &
			inv.Magnifier.EverCollected &
			inv.Manual.EverCollected &
			inv.Nail.EverCollected &
			inv.Notebook.EverCollected &
			inv.Painting.EverCollected &
			inv.Pipe.EverCollected &
			inv.Salami.EverCollected &
			inv.Sock.EverCollected;
		
		var themedInv = inv.Beans.EverCollected &
						inv.Candle.EverCollected &
						inv.Chain.EverCollected &
						inv.CupEmpty.EverCollected &
						inv.EnergyBar.EverCollected &
						inv.Flies.EverCollected &
						inv.Fuse.EverCollected &
						inv.Hamster.EverCollected &
						inv.HockeyStick.EverCollected &
						inv.Horn.EverCollected &
						inv.Lead.EverCollected &
						inv.Mothballs.EverCollected &
						inv.Pants.EverCollected &
						inv.Pencil.EverCollected &
						inv.PencilNoLead.EverCollected &
						inv.Pot.EverCollected &
						inv.Rope.EverCollected &
						inv.RubberBand.EverCollected &
						inv.Slingshot.EverCollected &
						inv.Spoon.EverCollected &
						inv.TeddyBear.EverCollected &
						inv.Tongs.EverCollected &
						inv.Wood.EverCollected;

		if (themedInv && nonThemedInv)
			SetAchievement("A_COLLECTOR", true);
	}

	public void SyncStats()
    {
    }

    public void DisplayAchievementProgress(string id, uint counter, uint max)
    {
		Store.StoreStats.IndicateAchievementProgress(id, counter, max);
	}

    #endregion
}
