/*
 * Drives one player's panel in the online multiplayer character select. Each frame it reads this
 * slot's PlayerActions: left and right move focus between
 * SceneCharacterSelectOnlineMultiplayerSlotUIElement buttons, up and down cycle the preview color,
 * Enter or Start confirms the pick and Back cancels it. Confirming writes the character index and
 * color into PlayerManager.Instance.players[numberSlot] and increments the shared
 * numberSelectedCharacters counter on the linked scene object; cancelling decrements it. Focus
 * changes go through SetDisfocusedBtn and then SetFocusedBtn, which retint buttons, refresh the
 * tooltips and fire animator triggers on the large preview.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class SceneCharacterSelectOnlineMultiplayerSlot : MonoBehaviour
{
	/// <summary>
	/// Index into PlayerManager.Instance.players for the player this panel edits; Start checks it
	/// against players.Count, while Update and ChangeCharacterColor index with it directly.
	/// </summary>
	public int numberSlot;
	// Se linka com a cena atual.
	public SceneCharacterSelectOnlineMultiplayer sceneCharacterSelectOnlineMultiplayer;

	/// <summary>
	/// Input source for this slot; while it is null, Update advances the timer but ignores all
	/// input.
	/// </summary>
	[HideInInspector] public PlayerActions playerActions { get; set; }

	// Botão focado atual.
	public SceneCharacterSelectOnlineMultiplayerSlotUIElement focusedBtn;

	// Botões da cena.
	public GameObject[] allButtons;

	// Cor da imagem do botão em seu estado não focado.
	private Color imageOriginalColor;

	// Cor da imagem do botão em seu estado focado.
	public Color imageFocusedColor;

	public Image imageRealSize;
	public Animator animatorRealSize;

	public Text TextToolTipHP;
	public Text TextToolTipSpeed;
	public Text textToolTipReachToUnlock;
	public Text textToolTipSpecialAttack;

	void Start()
	{
		// Define a cor original da imagem do botão.
		imageOriginalColor = focusedBtn.GetComponent<Image>().color;

		// Define a cor da imagem do botão atualmente focado.
		focusedBtn.GetComponent<Image>().color = imageFocusedColor;

		ShowCorrectToolTipTexts();

		textCharacterSelected.SetActive(false);

		// A slot without a matching player keeps the preview image's own color instead of reading
		// past the end of the list.
		if (numberSlot < PlayerManager.Instance.players.Count)
		{
			imageRealSize.color = PlayerManager.Instance.players[numberSlot].currentSelectedColor;
		}
	}

	/// <summary>
	/// In MS and US, a locked character shows "???" stats plus its unlock hint; in BE, a locked one
	/// shows "?" stats and an empty hint. An unlocked character shows its own texts and clears the
	/// hint. Any other cartridge value leaves the labels unchanged.
	/// </summary>
	public void ShowCorrectToolTipTexts()
	{
		switch (GameManager.Instance.gameModeCartridge)
		{
			case GameManager.GameModeCartridge.MS:
				if (focusedBtn.isLocked)
				{
					TextToolTipHP.text = "HP: ???";
					TextToolTipSpeed.text = "SPEED: ???";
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

			case GameManager.GameModeCartridge.US:
				if (focusedBtn.isLocked)
				{
					TextToolTipHP.text = "HP: ???";
					TextToolTipSpeed.text = "SPEED: ???";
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
				if (focusedBtn.isLocked)
				{
					TextToolTipHP.text = "HP: ?";
					TextToolTipSpeed.text = "SPEED: ?";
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

	/// <summary>
	/// Debounce timer: each accepted action resets it to 0, so later gated checks in the same frame
	/// fail until 0.1 seconds have passed.
	/// </summary>
	private float elapsedTime = 0;
	private float elapsedTimeReset = 0.1f;

	/// <summary>
	/// True once this player has confirmed a character; it blocks movement and color changes, and
	/// it makes Back cancel the pick instead of leaving the scene.
	/// </summary>
	private bool selectedCharacter;
	public GameObject textCharacterSelected;

	public int currentIndexColor;
	public Color[] characterColors;

	void Update()
	{
		elapsedTime += Time.deltaTime;

		if (playerActions != null)
		{
			if (elapsedTime >= elapsedTimeReset && playerActions.Left.WasPressed && !selectedCharacter)
			{
				elapsedTime = 0;
				if (focusedBtn.left != null)
				{
					SetDisfocusedBtn(focusedBtn);
					SetFocusedBtn(focusedBtn.left);

					sceneCharacterSelectOnlineMultiplayer.isFirstMovement = false;
				}
			}
			if (elapsedTime >= elapsedTimeReset && playerActions.Right.WasPressed && !selectedCharacter)
			{
				elapsedTime = 0;
				if (focusedBtn.right != null)
				{
					SetDisfocusedBtn(focusedBtn);
					SetFocusedBtn(focusedBtn.right);

					sceneCharacterSelectOnlineMultiplayer.isFirstMovement = false;
				}
			}
			if (elapsedTime >= elapsedTimeReset && playerActions.Up.WasPressed && !selectedCharacter)
			{
				elapsedTime = 0;
				if (focusedBtn.up != null)
				{
					// Up and Down change the preview color rather than the focus, and they do so
					// only when the focused button has a neighbour in that direction.
					currentIndexColor++;
					ChangeCharacterColor();

					sceneCharacterSelectOnlineMultiplayer.isFirstMovement = false;
				}
			}
			if (elapsedTime >= elapsedTimeReset && playerActions.Down.WasPressed && !selectedCharacter)
			{
				elapsedTime = 0;
				if (focusedBtn.down != null)
				{
					currentIndexColor--;
					ChangeCharacterColor();

					sceneCharacterSelectOnlineMultiplayer.isFirstMovement = false;
				}
			}
			// This check does not reset the timer; the scene name comes from the cartridge enum,
			// e.g. MS gives "MSSceneMainMenu".
			if (elapsedTime >= elapsedTimeReset && playerActions.Back.WasPressed && !selectedCharacter)
			{
				SceneManager.LoadScene(GameManager.Instance.gameModeCartridge + "SceneMainMenu");
			}
			// The two Back checks are exclusive on selectedCharacter, so one press either leaves
			// the scene or cancels the pick, never both.
			if (elapsedTime >= elapsedTimeReset && playerActions.Back.WasPressed && selectedCharacter)
			{
				elapsedTime = 0;

				selectedCharacter = !selectedCharacter;
				AudioManager.Instance.BtnClick();

				for (int i = 0; i < allButtons.Length; i++)
				{
					allButtons[i].SetActive(true);
				}

				textCharacterSelected.SetActive(false);

				sceneCharacterSelectOnlineMultiplayer.numberSelectedCharacters = sceneCharacterSelectOnlineMultiplayer.numberSelectedCharacters - 1;
			}
			if (elapsedTime >= elapsedTimeReset && (playerActions.Start.WasPressed || playerActions.Enter.WasPressed))
			{
				// A locked character only plays the click sound; the pick and the timer are left
				// untouched.
				if (focusedBtn.isLocked)
				{
					AudioManager.Instance.BtnClick();
				}
				else
				{
					if (elapsedTime >= elapsedTimeReset && !selectedCharacter)
					{
						elapsedTime = 0;

						selectedCharacter = true;
						sceneCharacterSelectOnlineMultiplayer.isFirstMovement = false;

						PlayerManager.Instance.players[numberSlot].characterType = focusedBtn.index;
						AudioManager.Instance.BtnClick();

						for (int i = 0; i < allButtons.Length; i++)
						{
							allButtons[i].SetActive(false);
						}

						textCharacterSelected.SetActive(true);

						PlayerManager.Instance.players[numberSlot].currentSelectedColor = imageRealSize.color;

						// Matched by the decrement in the Back cancel branch, so the shared count
						// follows the confirmed slots.
						sceneCharacterSelectOnlineMultiplayer.numberSelectedCharacters = sceneCharacterSelectOnlineMultiplayer.numberSelectedCharacters + 1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Wraps the index at both ends before using it: with four colors, -1 becomes 3 and 4 becomes
	/// 0. The color goes to the preview and straight into the player entry, even before
	/// confirmation.
	/// </summary>
	public void ChangeCharacterColor()
	{
		if (currentIndexColor < 0)
		{
			currentIndexColor = characterColors.Length - 1;
		}
		if (currentIndexColor >= characterColors.Length)
		{
			currentIndexColor = 0;
		}

		imageRealSize.color = characterColors[currentIndexColor];
		PlayerManager.Instance.players[numberSlot].currentSelectedColor = characterColors[currentIndexColor];
	}

	/// <summary>
	/// Restores imageOriginalColor on the button held in this.focusedBtn; the parameter has the
	/// same name, but the body reads the field.
	/// </summary>
	public void SetDisfocusedBtn(SceneCharacterSelectOnlineMultiplayerSlotUIElement focusedBtn)
	{
		this.focusedBtn.GetComponent<Image>().color = imageOriginalColor;
	}

	/// <summary>
	/// The field is replaced first, then the new button's untinted color is saved for the next
	/// SetDisfocusedBtn before the button is tinted. A locked button fires CharacterLocked and puts
	/// that saved color on the preview. An unlocked one restores the palette color and maps index 0
	/// to 11 onto Character01 to Character12, e.g. index 4 fires Character05; any other index fires
	/// no trigger.
	/// </summary>
	public void SetFocusedBtn(SceneCharacterSelectOnlineMultiplayerSlotUIElement focusedBtn)
	{
		this.focusedBtn = focusedBtn;

		AudioManager.Instance.BtnHover();

		imageOriginalColor = focusedBtn.GetComponent<Image>().color;
		focusedBtn.GetComponent<Image>().color = imageFocusedColor;

		ShowCorrectToolTipTexts();

		if (focusedBtn.isLocked)
		{
			animatorRealSize.SetTrigger("CharacterLocked");
			imageRealSize.color = imageOriginalColor;
		}
		else
		{
			imageRealSize.color = characterColors[currentIndexColor];

			switch (focusedBtn.index)
			{
				case 0:
					animatorRealSize.SetTrigger("Character01");
					break;

				case 1:
					animatorRealSize.SetTrigger("Character02");
					break;

				case 2:
					animatorRealSize.SetTrigger("Character03");
					break;

				case 3:
					animatorRealSize.SetTrigger("Character04");
					break;

				case 4:
					animatorRealSize.SetTrigger("Character05");
					break;

				case 5:
					animatorRealSize.SetTrigger("Character06");
					break;

				case 6:
					animatorRealSize.SetTrigger("Character07");
					break;

				case 7:
					animatorRealSize.SetTrigger("Character08");
					break;

				case 8:
					animatorRealSize.SetTrigger("Character09");
					break;

				case 9:
					animatorRealSize.SetTrigger("Character10");
					break;

				case 10:
					animatorRealSize.SetTrigger("Character11");
					break;

				case 11:
					animatorRealSize.SetTrigger("Character12");
					break;
			}
		}
	}
}
