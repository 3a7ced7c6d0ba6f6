/*
 * Runs the character select screen for joining online. It uses the same directional focus
 * navigation as the local screen, plus a status line that shows Photon's detailed connection state
 * every frame. Picking a character stores it and starts the connection through
 * MultiplayerConnector, without loading a scene here. Back returns to the main menu of the current
 * cartridge.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using InControl;

public class SceneCharacterSelectJoinOnline : MonoBehaviour
{
	private TwoAxisInputControl filteredDirection;
	public SceneCharacterSelectUIElement focusedBtn;
	private float elapsedTime;
	private float elapsedTimeReset = 0.1f;
	public Image imageCharacterPillar;
	public Text TextToolTipHP;
	public Text TextToolTipSpeed;
	public Text textToolTipReachToUnlock;
	public Text textToolTipSpecialAttack;
	public Text textConnectionStatus;
	private bool connectFailed;
	
	private void Awake()
	{
		this.filteredDirection = new TwoAxisInputControl();
		this.filteredDirection.StateThreshold = 0.5f;
	}
	
	private void Start()
	{
		this.focusedBtn.GetComponent<Selectable>().Select();
		this.InitializeDefaultToolTipTexts();
	}
	
	public void InitializeDefaultToolTipTexts()
	{
		// A ShowCharacterSelectText of 0 blanks all four tooltips, whether or not the character is
		// locked.
		if (SettingsManager.Instance.ShowCharacterSelectText == 0) {
			// show tooltip setting "NO" > don't show any tooltip
			this.TextToolTipHP.text = string.Empty;
			this.TextToolTipSpeed.text = string.Empty;
			this.textToolTipReachToUnlock.text = string.Empty;
			this.textToolTipSpecialAttack.text = string.Empty;
		} else if (this.focusedBtn.isLocked) {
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
		// All directions share one 0.1 s timer, and the first check to fire resets it, so focus
		// moves at most once per frame.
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
		// Runs after navigation each frame. While disconnected the status is blank; any other
		// state shows connectionStateDetailed as its enum name through string concatenation.
		if (PhotonNetwork.connectionState == ConnectionState.Disconnected)
		{
			this.textConnectionStatus.text = string.Empty;
			return;
		}
		this.textConnectionStatus.text = string.Empty + PhotonNetwork.connectionStateDetailed;
	}
	
	/// <summary>
	/// Stores the character, sets the binding flag and starts connecting; no scene change happens
	/// here.
	/// </summary>
	public void BtnPlay(int characterType)
	{
		GameManager.Instance.characterType = characterType;
		GameManager.Instance.wasBindedPlayerAction = true;
		AudioManager.Instance.EnemyLaugh();
		MultiplayerConnector.Instance.Connect();
	}
	
	public void BtnBack()
	{
		// Each cartridge maps to its own main menu scene. A cartridge value without a case leaves
		// the current scene loaded.
		switch (GameManager.Instance.gameModeCartridge)
		{
		case GameManager.GameModeCartridge.MS:
			SceneManager.LoadScene("MSSceneMainMenu");
			break;
		case GameManager.GameModeCartridge.GB:
			SceneManager.LoadScene("GBSceneMainMenu");
			break;
		case GameManager.GameModeCartridge.US:
			SceneManager.LoadScene("USSceneMainMenu");
			break;
		case GameManager.GameModeCartridge.XT:
			SceneManager.LoadScene("XTSceneMainMenu");
			break;
		case GameManager.GameModeCartridge.DT:
			SceneManager.LoadScene("DTSceneMainMenu");
			break;
		case GameManager.GameModeCartridge.BE:
			SceneManager.LoadScene("BESceneMainMenu");
			break;
		case GameManager.GameModeCartridge.FP:
			SceneManager.LoadScene("FPSceneMainMenu");
			break;
		case GameManager.GameModeCartridge.TP:
			SceneManager.LoadScene("TPSceneMainMenu");
			break;
		}
	}
	
	/// <summary>
	/// Only moves the selection and plays the hover sound; no tooltip text or pillar image is
	/// updated here.
	/// </summary>
	public void SetFocusedBtn(SceneCharacterSelectUIElement focusedBtn)
	{
		this.focusedBtn.GetComponent<Selectable>().interactable = false;
		EventSystem.current.SetSelectedGameObject(null);
		this.focusedBtn = focusedBtn;
		focusedBtn.GetComponent<Selectable>().Select();
		AudioManager.Instance.BtnHover();
		this.focusedBtn.GetComponent<Selectable>().interactable = true;
	}
}
