/*
 * Runs the local character select screen. Directional input moves focus across linked
 * SceneCharacterSelectUIElement entries, and each move refreshes the pillar image and the stat
 * tooltips, masking stats with "???" for locked characters. Start tears down any earlier online
 * session, so the screen begins disconnected. BtnPlay stores the chosen character and then either
 * opens the play-mode screen or, with startGameImmediately, connects in offline mode and loads the
 * first level for the current game mode through LoadLevel. One game mode loads through
 * AsynchronousLoad, a coroutine that shows a loading percentage while the scene loads in the
 * background.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using InControl;

public class SceneCharacterSelect : MonoBehaviour
{
	private TwoAxisInputControl filteredDirection;
	/// <summary>
	/// When true, BtnPlay skips the play-mode scene and starts a level straight away.
	/// </summary>
	public bool startGameImmediately;
	public GameObject foregroundPleaseWait;
	public SceneCharacterSelectUIElement focusedBtn;
	private float elapsedTime;
	private float elapsedTimeReset = 0.1f;
	public Image imageCharacterPillar;
	public Text TextToolTipHP;
	public Text TextToolTipSpeed;
	public Text textToolTipReachToUnlock;
	public Text textToolTipSpecialAttack;
	public Text textPercentageLoading;
	
	private void Awake()
	{
		this.filteredDirection = new TwoAxisInputControl();
		this.filteredDirection.StateThreshold = 0.5f;
		if (this.foregroundPleaseWait != null) {
			// Hidden at start; BtnPlay shows it while the level loads.
			this.foregroundPleaseWait.SetActive(false);
		}
	}
	
	private void Start()
	{
		// Removes the connector object and leaves the room, the lobby and the server, so no
		// earlier online session carries into this screen.
		if (GameObject.FindGameObjectWithTag("MultiplayerConnector") != null) {
			Destroy(GameObject.FindGameObjectWithTag("MultiplayerConnector"));
		}
		if (PhotonNetwork.connected) {
			PhotonNetwork.LeaveRoom();
			PhotonNetwork.LeaveLobby();
			PhotonNetwork.Disconnect();
		}
		this.focusedBtn.GetComponent<Selectable>().Select();
		this.InitializeDefaultToolTipTexts();
	}
	
	/// <summary>
	/// Applies the same tooltip rules as SetFocusedBtn to the element focused at startup. It does
	/// not touch the pillar image.
	/// </summary>
	public void InitializeDefaultToolTipTexts()
	{
		if (this.focusedBtn.isLocked) {
			this.TextToolTipHP.text = "HP: ???";
			this.TextToolTipSpeed.text = "SPEED: ???";
			this.textToolTipReachToUnlock.text = this.focusedBtn.toolTipTextReachToUnlock;
			this.textToolTipSpecialAttack.text = "SPECIAL: ???";
		} else {
			this.TextToolTipHP.text = this.focusedBtn.toolTipTextHP;
			this.TextToolTipSpeed.text = this.focusedBtn.toolTipTextSpeed;
			this.textToolTipReachToUnlock.text = string.Empty;
			this.textToolTipSpecialAttack.text = this.focusedBtn.toolTipTextSpecialAttack;
		}
	}

	private void Update()
	{
		this.elapsedTime += Time.deltaTime;
		this.filteredDirection.Filter(InputManager.ActiveDevice.Direction, Time.deltaTime);
		// The four edge-triggered checks share one timer, and the first to fire resets it. At most
		// one move happens per frame, with priority up, right, down, left.
		if (this.elapsedTime >= this.elapsedTimeReset && 
		    (this.filteredDirection.Up.WasPressed || 
		    Input.GetKeyDown (KeyCode.W) || 
		    Input.GetKeyDown (KeyCode.UpArrow))) {
			this.elapsedTime = 0f;
			if (this.focusedBtn.up != null) {
				this.SetFocusedBtn(this.focusedBtn.up);
			}
		}
		if (this.elapsedTime >= this.elapsedTimeReset && 
		    (this.filteredDirection.Right.WasPressed || 
		    Input.GetKeyDown (KeyCode.D) || 
		    Input.GetKeyDown (KeyCode.RightArrow))) {
			this.elapsedTime = 0f;
			if (this.focusedBtn.right != null) {
				this.SetFocusedBtn(this.focusedBtn.right);
			}
		}
		if (this.elapsedTime >= this.elapsedTimeReset && 
		    (this.filteredDirection.Down.WasPressed || 
		    Input.GetKeyDown (KeyCode.S) ||
		    Input.GetKeyDown (KeyCode.DownArrow))) {
			this.elapsedTime = 0f;
			if (this.focusedBtn.down != null) {
				this.SetFocusedBtn(this.focusedBtn.down);
			}
		}
		if (this.elapsedTime >= this.elapsedTimeReset && 
		    (this.filteredDirection.Left.WasPressed || 
		    Input.GetKeyDown (KeyCode.A) ||
		    Input.GetKeyDown (KeyCode.LeftArrow))) {
			this.elapsedTime = 0f;
			if (this.focusedBtn.left != null) {
				this.SetFocusedBtn(this.focusedBtn.left);
			}
		}
	}
	
	/// <summary>
	/// characterType comes from the button's event. If the focused character is locked, only the
	/// click sound plays.
	/// </summary>
	public void BtnPlay(int characterType)
	{
		if (!this.focusedBtn.isLocked)
		{
			AudioManager.Instance.BtnClick();
			GameManager.Instance.characterType = characterType;
			if (GameManager.Instance.gameModeCartridge != GameManager.GameModeCartridge.BE) {
				AudioManager.Instance.EnemyLaugh();
			}
			if (this.startGameImmediately) {
				if (this.foregroundPleaseWait != null) {
					this.foregroundPleaseWait.SetActive(true);
				}
				GameManager.Instance.offlineMode = true;
				MultiplayerConnector.Instance.Connect();
				// LoadLevel picks its branch from PhotonNetwork.offlineMode as it stands right
				// after Connect returns, in the same frame.
				this.LoadLevel();
			} else {
				// For example, cartridge GB loads "GBScenePlayOfflineOrHost".
				SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "ScenePlayOfflineOrHost");
			}
		} else {
			AudioManager.Instance.BtnClick();
		}
	}
	
	public void BtnBack()
	{
		AudioManager.Instance.BtnClick();
		SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneMainMenu");
	}
	
	public void SetFocusedBtn(SceneCharacterSelectUIElement focusedBtn)
	{
		this.focusedBtn.GetComponent<Selectable>().interactable = false;
		EventSystem.current.SetSelectedGameObject(null);
		this.focusedBtn = focusedBtn;
		focusedBtn.GetComponent<Selectable>().Select();
		AudioManager.Instance.BtnHover();
		this.focusedBtn.GetComponent<Selectable>().interactable = true;
		// The pillar sprite changes only for elements flagged showImagePillar; other elements keep
		// the previous sprite.
		if (this.focusedBtn.showImagePillar) {
			if (this.focusedBtn.isLocked) {
				this.imageCharacterPillar.GetComponent<Image>().sprite = this.focusedBtn.imagePillarLocked;
			} else {
				this.imageCharacterPillar.GetComponent<Image>().sprite = this.focusedBtn.imagePillarUnlocked;
			}
		}
		// Locked characters show "???" stats plus the unlock hint, and unlocked characters clear
		// the hint.
		if (this.focusedBtn.isLocked) {
			this.TextToolTipHP.text = "HP: ???";
			this.TextToolTipSpeed.text = "SPEED: ???";
			this.textToolTipReachToUnlock.text = this.focusedBtn.toolTipTextReachToUnlock;
			this.textToolTipSpecialAttack.text = "SPECIAL: ???";
		} else {
			this.TextToolTipHP.text = this.focusedBtn.toolTipTextHP;
			this.TextToolTipSpeed.text = this.focusedBtn.toolTipTextSpeed;
			this.textToolTipReachToUnlock.text = string.Empty;
			this.textToolTipSpecialAttack.text = this.focusedBtn.toolTipTextSpecialAttack;
		}
	}
	
	private void LoadLevel()
	{
		// Offline: creates the local player, then loads the first level of the current game mode.
		// Game modes without a case load nothing.
		if (PhotonNetwork.offlineMode)
		{
			PlayerManager.Instance.CreateLocalPlayer(Team.None);
			switch (GameManager.Instance.gameModeType)
			{
			case GameManager.GameModeType.MSAdventure:
				PhotonNetwork.LoadLevel("MSSceneLevelAdventure1_1");
				break;
			case GameManager.GameModeType.GBAdventure:
				PhotonNetwork.LoadLevel("GBSceneLevelAdventure1_1");
				break;
			case GameManager.GameModeType.USAdventure:
				PhotonNetwork.LoadLevel("USSceneLevelAdventure1_1");
				break;
			case GameManager.GameModeType.USBeatYourScore:
				// The integer Random.RandomRange excludes its upper bound, so 0..2 picks one of
				// the three levels with equal chance.
				switch (UnityEngine.Random.RandomRange(0, 3))
				{
				case 0:
					PhotonNetwork.LoadLevel("USSceneLevelBeatYourScore1_1");
					break;
				case 1:
					PhotonNetwork.LoadLevel("USSceneLevelBeatYourScore2_1");
					break;
				case 2:
					PhotonNetwork.LoadLevel("USSceneLevelBeatYourScore3_1");
					break;
				}
				break;
			case GameManager.GameModeType.XTAdventure:
				PhotonNetwork.LoadLevel("XTSceneLevelAdventure1_1");
				break;
			case GameManager.GameModeType.BEAdventure:
				PhotonNetwork.LoadLevel("BESceneLevelAdventure1_1");
				break;
			case GameManager.GameModeType.BEBeatYourScore:
				// With bounds 0 and 1 the result is 0, so this branch always starts
				// AsynchronousLoad for the first level.
				switch (UnityEngine.Random.RandomRange(0, 1))
				{
				case 0:
					StartCoroutine(AsynchronousLoad("BESceneLevelBeatYourScore1_1"));
					break;
				case 1:
					break;
				case 2:
					break;
				}
					
				break;
			case GameManager.GameModeType.DTAdventure:
				PhotonNetwork.LoadLevel("DTSceneLevelAdventure1_1");
				break;
			case GameManager.GameModeType.FPAdventure:
				PhotonNetwork.LoadLevel("FPSceneLevelAdventure1_1");
				break;
			case GameManager.GameModeType.TPAdventure:
				PhotonNetwork.LoadLevel("TPSceneLevelAdventure1_1");
				break;
			case GameManager.GameModeType.BROBeatYourScore:
				// The selector is a constant, so the first level is always loaded.
				switch (0)
				{
				case 0:
					PhotonNetwork.LoadLevel("BROSceneLevelBeatYourScore1_1");
					break;
				case 1:
					PhotonNetwork.LoadLevel("BROSceneLevelBeatYourScore2_1");
					break;
				case 2:
					PhotonNetwork.LoadLevel("BROSceneLevelBeatYourScore3_1");
					break;
				}
				break;
			}
		}
		else
		{
			// Online: the level comes from MapQueue. An empty queue leaves the room without
			// creating a player.
			MapQueueEntry currentMap = MapQueue.GetCurrentMap();
			if (currentMap.Equals(MapQueueEntry.None))
			{
				PhotonNetwork.LeaveRoom();
				return;
			}
			PlayerManager.Instance.CreateLocalPlayer(Team.None);
			PhotonNetwork.LoadLevel(currentMap.Name);
		}
		
	}
	
	private System.Collections.IEnumerator AsynchronousLoad (string scene)
	{
		// Waits one frame, so UI changes made this frame, such as the please-wait overlay, are
		// drawn before loading starts.
		yield return null;
		
		textPercentageLoading.text = "0%";
		
		PhotonNetwork.networkingPeer.SetLevelInPropsIfSynced(scene);
		// Pauses Photon's message dispatch and flags the peer as loading while the scene changes.
		PhotonNetwork.isMessageQueueRunning = false;
		PhotonNetwork.networkingPeer.loadingLevelAndPausedNetwork = true;
		
		AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
		// Holds activation back: Unity stops progress at 0.9 until allowSceneActivation becomes
		// true.
		ao.allowSceneActivation = false;
		
		// Retries player creation every half second until GameManager has a player object. The
		// scene keeps loading in the meantime but cannot activate.
		while (GameManager.Instance.currentPlayerGO == null) {
			PlayerManager.Instance.CreateLocalPlayer(Team.None);
			yield return new WaitForSeconds(0.5f);
		}
		
		while (!ao.isDone)
		{
			// [0, 0.9] > [0, 1]
			float progress = Mathf.Clamp01(ao.progress / 0.9f);
			// The percentage text is progress rounded to a whole number; for example, a raw
			// progress of 0.45 maps to 0.5 and shows "50%".
			textPercentageLoading.text = (progress * 100).ToString("F0") + "%";
			
			// Reaching 0.9 means loading has finished. Allowing activation then lets isDone become
			// true, which ends the loop.
			if (ao.progress == 0.9f)
			{
				ao.allowSceneActivation = true;
			}
			
			yield return null;
		}
	}
}
