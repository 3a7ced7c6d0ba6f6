/*
 * Runs the gameplay options screen. Keyboard or joystick up and down move focus between
 * SceneGameplayUIElement buttons, left and right step the focused setting, and the button
 * callbacks change settings through SettingsManager.Instance. Each change stores the new value and
 * rewrites the button label from it. Difficulty cycles through 0, 1 and 2, light style toggles
 * between 0 and 1, and delete data counts down from 3 before calling
 * GameManager.Instance.DeleteData.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using InControl;

public class SceneGameplay : MonoBehaviour
{
	// Referência aos botões.
	public Button btnDifficultyLevels;
	public Button btnLightEffectStyle;
	public Button btnDeleteData;

	// Entrada de dados de movimentação para joystick.
	private TwoAxisInputControl filteredDirection;

	// Botão focado atual.
	public SceneGameplayUIElement focusedBtn;

	// Método usado para obter entradas de dados de movimentação.
	void Awake()
	{
		// Instancia uma entrada de dados para movimentação para joystick.
		filteredDirection = new TwoAxisInputControl();

		// Define o quão forte tem que ser um input para joystick.
		filteredDirection.StateThreshold = 0.5f;
	}

	/// <summary>
	/// Selecting a starting button is skipped when none is assigned, but the labels are still
	/// initialised.
	/// </summary>
	void Start()
	{
		// Seleciona o botão inicial.
		if (focusedBtn != null)
		{
			focusedBtn.GetComponent<Selectable>().Select();
		}

		InitializeDefaultTextButton();
	}

	/// <summary>
	/// Maps stored values to labels: difficulty 0 is Easy, 1 is Normal and anything else is Hard.
	/// Light style 0 is OFF and anything else is ON, written only if that button exists. Delete
	/// data 1 and 2 show their number, and any other value shows In 3.
	/// </summary>
	public void InitializeDefaultTextButton()
	{
		if (SettingsManager.Instance.DifficultyLevels == 0)
		{
			btnDifficultyLevels.GetComponentInChildren<Text>().text = "Difficulty: " + "Easy";
		}
		else if (SettingsManager.Instance.DifficultyLevels == 1)
		{
			btnDifficultyLevels.GetComponentInChildren<Text>().text = "Difficulty: " + "Normal";
		}
		else
		{
			btnDifficultyLevels.GetComponentInChildren<Text>().text = "Difficulty: " + "Hard";
		}

		if (SettingsManager.Instance.LightEffectStyle == 0)
		{
			if (btnLightEffectStyle != null)
			{
				btnLightEffectStyle.GetComponentInChildren<Text>().text = "Light Style: " + "OFF";
			}
		}
		else
		{
			if (btnLightEffectStyle != null)
			{
				btnLightEffectStyle.GetComponentInChildren<Text>().text = "Light Style: " + "ON";
			}
		}

		if (SettingsManager.Instance.DeleteData == 1)
		{
			btnDeleteData.GetComponentInChildren<Text>().text = "Delete Data: " + "In 1";
		}
		else if (SettingsManager.Instance.DeleteData == 2)
		{
			btnDeleteData.GetComponentInChildren<Text>().text = "Delete Data: " + "In 2";
		}
		else
		{
			btnDeleteData.GetComponentInChildren<Text>().text = "Delete Data: " + "In 3";
		}
	}

	/// <summary>
	/// Shared debounce for up and down: a move resets it to 0, so the next move waits until 0.1
	/// seconds have passed.
	/// </summary>
	private float elapsedTime = 0;// Tempo decorrido.
	private float elapsedTimeReset = 0.1f;

	void Update()
	{
		elapsedTime += Time.deltaTime;

		InputDevice device = InputManager.ActiveDevice;
		filteredDirection.Filter(device.Direction, Time.deltaTime);

		// Quando inputs são detectados, ações são realizadas.
		if (elapsedTime >= elapsedTimeReset && (filteredDirection.Up.WasPressed || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow)))
		{
			elapsedTime = 0;
			// Caso exista um botão acima do atualmente focado.
			if (focusedBtn.up != null)
			{
				SetFocusedBtn(focusedBtn.up);
			}
		}
		if (elapsedTime >= elapsedTimeReset && (filteredDirection.Down.WasPressed || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow)))
		{
			elapsedTime = 0;
			// Caso exista um botão abaixo do atualmente focado.
			if (focusedBtn.down != null)
			{
				SetFocusedBtn(focusedBtn.down);
			}
		}

		// Left and right are not gated by the timer; each press steps the focused setting through
		// OnClick.
		if (filteredDirection.Left.WasPressed || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
		{
			OnClick(false);
		}
		if (filteredDirection.Right.WasPressed || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
		{
			OnClick(true);
		}
	}

	// Seta o botão focado atual.
	public void SetFocusedBtn(SceneGameplayUIElement focusedBtn)
	{
		// Retira o status de focado como estado atual do botão atualmente focado.
		this.focusedBtn.GetComponent<Selectable>().interactable = false;

		// Obtém o evento do objeto atual selecionado no jogo.
		EventSystem eventSystem = EventSystem.current;

		// Remove o foco do jogo ao objeto atualmente focado.
		eventSystem.SetSelectedGameObject(null);

		// Atualiza o botão focado atual e o seleciona.
		this.focusedBtn = focusedBtn;
		// The selection was cleared just before, so Select moves the EventSystem to the new
		// button; the previous button is left non-interactable and the new one is made
		// interactable.
		focusedBtn.GetComponent<Selectable>().Select();

		AudioManager.Instance.BtnHover();

		// Torna interativo o botão atualmente focado.
		this.focusedBtn.GetComponent<Selectable>().interactable = true;
	}

	/// <summary>
	/// Returns to the options scene named from the cartridge, e.g. MS gives "MSSceneOptions".
	/// </summary>
	public void BtnBack()
	{
		AudioManager.Instance.BtnClick();
		SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneOptions");
	}

	/// <summary>
	/// Click handler that steps difficulty forward from 0 to 1 to 2; 2, or any value other than 0
	/// or 1, wraps back to 0 (Easy).
	/// </summary>
	public void BtnDifficultyLevels()
	{
		AudioManager.Instance.BtnClick();

		if (SettingsManager.Instance.DifficultyLevels == 0)
		{
			SettingsManager.Instance.DifficultyLevels = 1;
			btnDifficultyLevels.GetComponentInChildren<Text>().text = "Difficulty: " + "Normal";
		}
		else if (SettingsManager.Instance.DifficultyLevels == 1)
		{
			SettingsManager.Instance.DifficultyLevels = 2;
			btnDifficultyLevels.GetComponentInChildren<Text>().text = "Difficulty: " + "Hard";
		}
		else
		{
			SettingsManager.Instance.DifficultyLevels = 0;
			btnDifficultyLevels.GetComponentInChildren<Text>().text = "Difficulty: " + "Easy";
		}
	}

	/// <summary>
	/// Toggles light style: 0 becomes 1, any other value becomes 0, and the label follows.
	/// </summary>
	public void BtnLightEffectStyle()
	{
		AudioManager.Instance.BtnClick();

		if (SettingsManager.Instance.LightEffectStyle == 0)
		{
			SettingsManager.Instance.LightEffectStyle = 1;
			btnLightEffectStyle.GetComponentInChildren<Text>().text = "Light Style: " + "ON";
		}
		else
		{
			SettingsManager.Instance.LightEffectStyle = 0;
			btnLightEffectStyle.GetComponentInChildren<Text>().text = "Light Style: " + "OFF";
		}
	}

	/// <summary>
	/// Confirmation countdown: from 3, or any value other than 1 or 2, the value goes to 2 and then
	/// to 1. The next press sets it back to 3, calls DeleteData and loads the main menu, so a fresh
	/// value of 3 needs three presses to delete.
	/// </summary>
	public void BtnDeleteData()
	{
		if (SettingsManager.Instance.DeleteData == 1)
		{
			SettingsManager.Instance.DeleteData = 3;
			GameManager.Instance.DeleteData();
			SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneMainMenu");
		}
		else if (SettingsManager.Instance.DeleteData == 2)
		{
			SettingsManager.Instance.DeleteData = 1;
			btnDeleteData.GetComponentInChildren<Text>().text = "Delete Data: " + "In 1";
		}
		else
		{
			SettingsManager.Instance.DeleteData = 2;
			btnDeleteData.GetComponentInChildren<Text>().text = "Delete Data: " + "In 2";
		}
	}

	/// <summary>
	/// Picks the setting by the focused GameObject's name; any other name only plays the click
	/// sound. Right steps difficulty from 0 to 1 to 2 and back to 0, and left steps from 0 to 2 to
	/// 1 and back to 0. Light style toggles in either direction. The label is then rewritten from
	/// the new stored value.
	/// </summary>
	public void OnClick(bool right)
	{
		AudioManager.Instance.BtnClick();

		switch (focusedBtn.gameObject.name)
		{
			case "BtnDifficultyLevels":
				if (right)
				{
					if (SettingsManager.Instance.DifficultyLevels == 0)
					{
						SettingsManager.Instance.DifficultyLevels = 1;
					}
					else if (SettingsManager.Instance.DifficultyLevels == 1)
					{
						SettingsManager.Instance.DifficultyLevels = 2;
					}
					else
					{
						SettingsManager.Instance.DifficultyLevels = 0;
					}
				}
				else
				{
					if (SettingsManager.Instance.DifficultyLevels == 0)
					{
						SettingsManager.Instance.DifficultyLevels = 2;
					}
					else if (SettingsManager.Instance.DifficultyLevels == 1)
					{
						SettingsManager.Instance.DifficultyLevels = 0;
					}
					else
					{
						SettingsManager.Instance.DifficultyLevels = 1;
					}
				}

				if (SettingsManager.Instance.DifficultyLevels == 0)
				{
					btnDifficultyLevels.GetComponentInChildren<Text>().text = "Difficulty: " + "Easy";
				}
				else if (SettingsManager.Instance.DifficultyLevels == 1)
				{
					btnDifficultyLevels.GetComponentInChildren<Text>().text = "Difficulty: " + "Normal";
				}
				else
				{
					btnDifficultyLevels.GetComponentInChildren<Text>().text = "Difficulty: " + "Hard";
				}
				break;

			case "BtnLightEffectStyle":
				if (right)
				{
					if (SettingsManager.Instance.LightEffectStyle == 0)
					{
						SettingsManager.Instance.LightEffectStyle = 1;
					}
					else
					{
						SettingsManager.Instance.LightEffectStyle = 0;
					}
				}
				else
				{
					if (SettingsManager.Instance.LightEffectStyle == 0)
					{
						SettingsManager.Instance.LightEffectStyle = 1;
					}
					else
					{
						SettingsManager.Instance.LightEffectStyle = 0;
					}
				}

				if (SettingsManager.Instance.LightEffectStyle == 0)
				{
					btnLightEffectStyle.GetComponentInChildren<Text>().text = "Light Style: " + "OFF";
				}
				else
				{
					btnLightEffectStyle.GetComponentInChildren<Text>().text = "Light Style: " + "ON";
				}
				break;
		}
	}
}
