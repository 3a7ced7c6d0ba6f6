/*
 * Handles one player's panel on the local character-select screen. The highlight moves left and
 * right between character buttons linked as neighbours, Up and Down cycle the preview colour, and
 * the player confirms or cancels a pick. Input comes from playerActions, which the parent screen
 * assigns every frame, on non-mobile builds, and from the Btn methods on mobile. Confirming writes
 * the character index and colour into the PlayerManager entry at numberSlot and raises the
 * parent's numberSelectedCharacters; cancelling lowers it. Every accepted action clears the
 * parent's isFirstMovement, which lets the parent start the game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneCharacterSelectLocalMultiplayerSlot : MonoBehaviour {

	/// <summary>
	/// Index into PlayerManager.players. It must be below the player count whenever this slot
	/// writes player data.
	/// </summary>
	public int numberSlot;
	[HideInInspector] public PlayerActions playerActions {get; set;}
	public SceneCharacterSelectLocalMultiplayer sceneCharacterSelectLocalMultiplayer;

	public SceneCharacterSelectLocalMultiplayerSlotUIElement focusedBtn;
	public GameObject [] allButtons;
	/// <summary>
	/// The focused button's colour from before it was highlighted, put back when focus leaves.
	/// </summary>
	private Color imageOriginalColor;
	public Color imageFocusedColor;

	public Image imageRealSize;
	public Animator animatorRealSize;

	public Text TextToolTipHP;
	public Text TextToolTipSpeed;
	public Text textToolTipReachToUnlock;
	public Text textToolTipSpecialAttack;

	/// <summary>
	/// Minimum gap in seconds between accepted keyboard or controller inputs. elapsedTime counts up
	/// from the last accepted one.
	/// </summary>
	private float elapsedTimeReset = 0.1f;
	private float elapsedTime = 0.0f;
	/// <summary>
	/// While true, moves, colour changes and confirms are ignored, and Back cancels the pick
	/// instead of leaving the screen.
	/// </summary>
	private bool selectedCharacter = false;
	public GameObject textCharacterSelected;

	/// <summary>
	/// Position in characterColors. ChangeCharacterColor wraps it at both ends.
	/// </summary>
	public int currentIndexColor = 0;
	public Color [] characterColors;

	// Use this for initialization
	void Start () 
	{
		// The initial button's colour is saved before it is highlighted, so SetDisfocusedBtn can
		// restore it later.
		imageOriginalColor = focusedBtn.GetComponent<Image> ().color;
		focusedBtn.GetComponent<Image> ().color = imageFocusedColor;

		ShowCorrectToolTipTexts ();

		textCharacterSelected.SetActive (false);

		// The preview takes the player's stored colour only when a player exists for this slot.
		if (numberSlot < PlayerManager.Instance.players.Count) {
			imageRealSize.color = PlayerManager.Instance.players [numberSlot].currentSelectedColor;
		}
	}

	/// <summary>
	/// A locked character hides its stats. The US cartridge also shows the unlock hint, while BE
	/// leaves it empty. Any other cartridge leaves the texts as they were.
	/// </summary>
	public void ShowCorrectToolTipTexts () 
	{
		switch (GameManager.Instance.gameModeCartridge)
		{
		case GameManager.GameModeCartridge.US:
			if (focusedBtn.isLocked == true) 
			{
                TextToolTipHP.text = "HP: ???";
                TextToolTipSpeed.text ="SPEED: ???";
            	textToolTipReachToUnlock.text = focusedBtn.toolTipTextReachToUnlock;
            	textToolTipSpecialAttack.text = "SPECIAL: ???";
			} 
			else 
			{
                TextToolTipHP.text = focusedBtn.toolTipTextHP;
                TextToolTipSpeed.text = focusedBtn.toolTipTextSpeed;
            	textToolTipReachToUnlock.text = string.Empty;
            	textToolTipSpecialAttack.text = focusedBtn.toolTipTextSpecialAttack;
			}
            break;
		case GameManager.GameModeCartridge.BE:
			if (focusedBtn.isLocked == true) 
			{
                TextToolTipHP.text = "HP: ?";
                TextToolTipSpeed.text ="SPEED: ?";
                textToolTipReachToUnlock.text = string.Empty;
                textToolTipSpecialAttack.text = "SPECIAL: ?";
			}
			else
			{
                TextToolTipHP.text = focusedBtn.toolTipTextHP;
                TextToolTipSpeed.text = focusedBtn.toolTipTextSpeed;
            	textToolTipReachToUnlock.text = string.Empty;
            	textToolTipSpecialAttack.text = focusedBtn.toolTipTextSpecialAttack;
			}
            break;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// The timer keeps running even while no actions are assigned.
		elapsedTime += Time.deltaTime;


		if (playerActions != null) 
		{
			if (!GameManager.Instance.isMobileVersion) 
			{
				// Each input checks the cooldown on its own. An accepted input resets elapsedTime
				// to 0, which makes the later checks in the same frame fail.
				if ((elapsedTime >= elapsedTimeReset) && playerActions.Left.WasPressed && !selectedCharacter) 
                {
					elapsedTime = 0.0f;
					if (focusedBtn.left != null) 
                    {
						SetDisfocusedBtn (focusedBtn);
						SetFocusedBtn (focusedBtn.left);
						sceneCharacterSelectLocalMultiplayer.isFirstMovement = false;
					}
				}
				if ((elapsedTime >= elapsedTimeReset) && playerActions.Right.WasPressed && !selectedCharacter) 
                {
					elapsedTime = 0.0f;
					if (focusedBtn.right != null) 
                    {
						SetDisfocusedBtn (focusedBtn);
						SetFocusedBtn (focusedBtn.right);
						sceneCharacterSelectLocalMultiplayer.isFirstMovement = false;
					}
				}

				if ((elapsedTime >= elapsedTimeReset) && playerActions.Up.WasPressed && !selectedCharacter) 
                {
					elapsedTime = 0.0f;
					if (focusedBtn.up != null) 
                    {
						// Up and Down change colour only when the focused button has a neighbour
						// in that direction. For example, with 5 colours at index 4, Up wraps to
						// 0.
						currentIndexColor++;
						ChangeCharacterColor ();
						sceneCharacterSelectLocalMultiplayer.isFirstMovement = false;
					}
				}
				if ((elapsedTime >= elapsedTimeReset) && playerActions.Down.WasPressed && !selectedCharacter) 
                {
					elapsedTime = 0.0f;
					if (focusedBtn.down != null) 
                    {
						currentIndexColor--;
						ChangeCharacterColor ();
						sceneCharacterSelectLocalMultiplayer.isFirstMovement = false;
					}
				}

				// Back before a pick leaves for the main menu. After a pick, the next block
				// cancels it instead.
				if ((elapsedTime >= elapsedTimeReset) && playerActions.Back.WasPressed && !selectedCharacter) 
				{
					SceneManager.LoadScene (GameManager.Instance.gameModeCartridge.ToString() + "SceneMainMenu");
				}

				// Cancelling shows the buttons again, hides the selected marker and lowers the
				// parent's count, so the parent stops waiting to start.
				if ((elapsedTime >= elapsedTimeReset) && playerActions.Back.WasPressed && selectedCharacter) 
				{
					elapsedTime = 0.0f;
					selectedCharacter = !selectedCharacter;
					AudioManager.Instance.BtnClick ();
					
					for (int i = 0; i < allButtons.Length; i++) 
					{
						allButtons [i].SetActive (true);
					}

					textCharacterSelected.SetActive (false);

					sceneCharacterSelectLocalMultiplayer.numberSelectedCharacters--;
				}


				// Confirming a locked character only plays a click. Otherwise the first confirm
				// stores the character index and preview colour on the player, hides this panel's
				// buttons and raises the parent's count.
				if ((elapsedTime >= elapsedTimeReset)) 
                {
					if (playerActions.Start.WasPressed || playerActions.Enter.WasPressed) 
                    {
						if (focusedBtn.isLocked == true) 
						{
							AudioManager.Instance.BtnClick ();
						}
						else 
						{
							if ((elapsedTime >= elapsedTimeReset) && selectedCharacter == false) 
							{
								elapsedTime = 0.0f;
								selectedCharacter = true;
								sceneCharacterSelectLocalMultiplayer.isFirstMovement = false;

								PlayerManager.Instance.players[numberSlot].characterType = focusedBtn.index;

								AudioManager.Instance.BtnClick ();

								for (int i = 0; i < allButtons.Length; i++) 
								{
									allButtons [i].SetActive (false);
								}

								textCharacterSelected.SetActive (true);

								PlayerManager.Instance.players[numberSlot].currentSelectedColor = imageRealSize.color;
							
								sceneCharacterSelectLocalMultiplayer.numberSelectedCharacters++;
							}
						}			
					}
				}
			} 
		}

	}

	#region MobileMethods
    //These methods are called in mobile devices when you press the buttons
	public void BtnLeft () 
	{
		// The mobile handlers skip the cooldown but follow the same rules as Update.
		if (selectedCharacter == false) 
		{
			if (focusedBtn.left != null) 
			{
				SetDisfocusedBtn (focusedBtn);
				SetFocusedBtn (focusedBtn.left);
				sceneCharacterSelectLocalMultiplayer.isFirstMovement = false;
			}
		}
	}
	public void BtnRight () 
	{
		if (selectedCharacter == false) 
		{
			if (focusedBtn.right != null) 
			{
				SetDisfocusedBtn (focusedBtn);
				SetFocusedBtn (focusedBtn.right);
				sceneCharacterSelectLocalMultiplayer.isFirstMovement = false;
			}
		}
	}
	public void BtnUp () 
	{
		if (selectedCharacter == false) 
		{
			if (focusedBtn.up != null) 
			{
				currentIndexColor++;
				ChangeCharacterColor ();
				sceneCharacterSelectLocalMultiplayer.isFirstMovement = false;
			}
		}
	}
	public void BtnDown () 
	{
		if (selectedCharacter == false) 
		{
			if (focusedBtn.down != null) 
			{
				currentIndexColor--;
				ChangeCharacterColor ();
				sceneCharacterSelectLocalMultiplayer.isFirstMovement = false;
			}
		}
	}

	/// <summary>
	/// A mobile confirm also hides all of the parent screen's mobile buttons.
	/// </summary>
	public void BtnPlay () 
	{
		if (focusedBtn.isLocked == true) 
		{
			AudioManager.Instance.BtnClick ();
		}
		else 
		{
			if (selectedCharacter == false) 
			{
				selectedCharacter = true;
				sceneCharacterSelectLocalMultiplayer.isFirstMovement = false;

				sceneCharacterSelectLocalMultiplayer.DisableAllBtnMobiles();

				PlayerManager.Instance.players[numberSlot].characterType = focusedBtn.index;

				AudioManager.Instance.BtnClick ();

				for (int i = 0; i < allButtons.Length; i++) 
				{
					allButtons [i].SetActive (false);
				}

				textCharacterSelected.SetActive (true);

				PlayerManager.Instance.players[numberSlot].currentSelectedColor = imageRealSize.color;
			
				sceneCharacterSelectLocalMultiplayer.numberSelectedCharacters++;
			}
		}	
	}
	#endregion

	/// <summary>
	/// Wraps the index at both ends, then applies the colour to the preview and to the player entry
	/// at once, before any confirm. With 4 colours, -1 becomes 3 and 4 becomes 0.
	/// </summary>
	public void ChangeCharacterColor () 
	{
        //The colors are represented in a list, you can get any color using the color index
		if (currentIndexColor < 0) 
		{
			currentIndexColor = characterColors.Length - 1;
		}
		if (currentIndexColor >= characterColors.Length) 
		{
			currentIndexColor = 0;
		}

		imageRealSize.color = characterColors [currentIndexColor];
		PlayerManager.Instance.players[numberSlot].currentSelectedColor = characterColors [currentIndexColor];
	}

	/// <summary>
	/// Works on the field this.focusedBtn, so it must run before SetFocusedBtn replaces the field.
	/// </summary>
	public void SetDisfocusedBtn (SceneCharacterSelectLocalMultiplayerSlotUIElement focusedBtn) 
	{
		this.focusedBtn.GetComponent<Image> ().color = imageOriginalColor;
	}
	public void SetFocusedBtn (SceneCharacterSelectLocalMultiplayerSlotUIElement focusedBtn) 
	{
		// The field is set first so the tooltip update below reads the new button.
		this.focusedBtn = focusedBtn;

		AudioManager.Instance.BtnHover ();

		// Saves the new button's own colour before it is highlighted, so the next SetDisfocusedBtn
		// can restore it.
		imageOriginalColor = focusedBtn.GetComponent<Image> ().color;
		focusedBtn.GetComponent<Image> ().color = imageFocusedColor;
		
		ShowCorrectToolTipTexts ();

		// A locked button plays the locked animation and gives the preview the button's saved
		// colour. An unlocked button gives the preview the current palette colour and fires a
		// trigger by index, e.g. index 2 fires "Character03". Indexes outside 0 to 11 fire no
		// trigger.
		if (focusedBtn.isLocked == true) 
		{
            animatorRealSize.SetTrigger ("CharacterLocked");
			imageRealSize.color = imageOriginalColor;
		}
        else 
		{
			imageRealSize.color = characterColors [currentIndexColor];

			switch (focusedBtn.index)
			{
			case 0:
				animatorRealSize.SetTrigger ("Character01");
				break;
			case 1:
				animatorRealSize.SetTrigger ("Character02");
				break;
			case 2:
				animatorRealSize.SetTrigger ("Character03");
				break;
			case 3:
				animatorRealSize.SetTrigger ("Character04");
				break;
			case 4:
				animatorRealSize.SetTrigger ("Character05");
				break;
			case 5:
				animatorRealSize.SetTrigger ("Character06");
				break;
			case 6:
				animatorRealSize.SetTrigger ("Character07");
				break;
			case 7:
				animatorRealSize.SetTrigger ("Character08");
				break;
			case 8:
				animatorRealSize.SetTrigger ("Character09");
				break;
			case 9:
				animatorRealSize.SetTrigger ("Character10");
				break;
			case 10:
				animatorRealSize.SetTrigger ("Character11");
				break;
			case 11:
				animatorRealSize.SetTrigger ("Character12");
				break;
			}
		}
	}
}
