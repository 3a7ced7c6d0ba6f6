using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using InControl;

/// <summary>
/// Controls screen that moves focus up and down with gamepad or keyboard.
/// </summary>
public class SceneControls : MonoBehaviour
{
	// Entrada de dados de movimentação para joystick.
	private TwoAxisInputControl filteredDirection;

	// Botão focado atual.
	public SceneControlsUIElement focusedBtn;

	// Método usado para obter entradas de dados de movimentação.
	void Awake()
	{
		// Instancia uma entrada de dados para movimentação para joystick.
		filteredDirection = new TwoAxisInputControl();

		// Define o quão forte tem que ser um input para joystick.
		filteredDirection.StateThreshold = 0.5f;
	}

	void Start()
	{
		// Seleciona o botão inicial.
		focusedBtn.GetComponent<Selectable>().Select();
	}

	private float elapsedTime = 0;
	private float elapsedTimeReset = 0.1f;

	/// <summary>
	/// Filtering every frame makes WasPressed fire once per push, not while the stick is held.
	/// </summary>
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
	}

	// Seta o botão focado atual.
	public void SetFocusedBtn(SceneControlsUIElement focusedBtn)
	{
		// Retira o status de focado como estado atual do botão atualmente focado.
		this.focusedBtn.GetComponent<Selectable>().interactable = false;

		// Obtém o evento do objeto atual selecionado no jogo.
		EventSystem eventSystem = EventSystem.current;

		// Remove o foco do jogo ao objeto atualmente focado.
		eventSystem.SetSelectedGameObject(null);

		// Atualiza o botão focado atual e o seleciona.
		this.focusedBtn = focusedBtn;
		focusedBtn.GetComponent<Selectable>().Select();

		AudioManager.Instance.BtnHover();

		// Torna interativo o botão atualmente focado.
		this.focusedBtn.GetComponent<Selectable>().interactable = true;
	}

	public void BtnBack()
	{
		AudioManager.Instance.BtnClick();
		// Returns to the options scene named after the current cartridge.
		SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneOptions");
	}
}
