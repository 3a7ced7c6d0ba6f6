/*
 * Runs the audio options screen, where three sliders set the music, SFX and ambience volumes
 * stored in SettingsManager. Input can come from a gamepad, the keyboard or the sliders' own
 * events. Update turns up/down input into focus moves between linked SceneAudioUIElement entries,
 * and left/right input into one-point volume steps through OnClick. SetFocusedBtn owns the focus
 * state and decides which volume label is tinted with selectedColor. OnClick and
 * OnSliderValueChanged both choose the setting to change from the focused element's GameObject
 * name, so those names must match the three switch cases exactly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using InControl;

public class SceneAudio : MonoBehaviour
{
	/// <summary>
	/// Captured in Start from the ambience label. SetFocusedBtn uses it to reset all three labels
	/// before highlighting one.
	/// </summary>
	private Color originalColor;
	public Color selectedColor;
	public Text textMusicSourceVolume;
	public Slider sliderMusicSourceVolume;
	public Text textSoundSourceVolume;
	public Slider sliderSoundSourceVolume;
	public Text textAmbienceSourceVolume;
	public Slider sliderAmbienceSourceVolume;
	/// <summary>
	/// Filtered copy of the active device's direction, so stick input gets press and release edges
	/// like a button.
	/// </summary>
	private TwoAxisInputControl filteredDirection;
	/// <summary>
	/// Update, OnClick and OnSliderValueChanged read this without a null check once input arrives,
	/// so it must point at an element.
	/// </summary>
	public SceneAudioUIElement focusedBtn;
	/// <summary>
	/// Seconds since the last up/down move. Both directions share this timer, so focus moves at
	/// most once per elapsedTimeReset (0.1 s).
	/// </summary>
	private float elapsedTime;
	/// <summary>
	/// Separate timer for left/right volume steps, so changing volume and moving focus don't hold
	/// each other back.
	/// </summary>
	private float elapsedTimeSlider;
	private float elapsedTimeReset = 0.1f;
	private float elapsedTimeSliderReset = 0.1f;

	private void Awake()
	{
		this.filteredDirection = new TwoAxisInputControl();
		// A direction only counts as pressed beyond half deflection; for example, a stick at 0.4
		// is ignored.
		this.filteredDirection.StateThreshold = 0.5f;
	}

	private void Start()
	{
		if (this.focusedBtn != null) {
			this.focusedBtn.GetComponent<Selectable>().Select();
		}
		// Fills the sliders and labels from the saved settings before the original label color is
		// read.
		this.InitializeDefaultTextButton();
		this.originalColor = this.textAmbienceSourceVolume.color;
		// The music label starts highlighted, whichever element focusedBtn holds.
		this.textMusicSourceVolume.color = this.selectedColor;
	}

	public void InitializeDefaultTextButton()
	{
		this.sliderMusicSourceVolume.value = SettingsManager.Instance.MusicSourceVolume;
		this.sliderSoundSourceVolume.value = SettingsManager.Instance.SoundSourceVolume;
		this.sliderAmbienceSourceVolume.value = SettingsManager.Instance.AmbientSourceVolume;
		// Labels are looked up by name on each call. GameObject.Find returns null when no active
		// object has that name, and GetComponent would then throw.
		GameObject.Find("TextLabelMusicVolume").GetComponent<Text>().text = "Music Volume: " + SettingsManager.Instance.MusicSourceVolume.ToString() + "%";
		GameObject.Find("TextLabelSFXVolume").GetComponent<Text>().text = "SFX Volume: " + SettingsManager.Instance.SoundSourceVolume.ToString() + "%";
		GameObject.Find("TextLabelAmbienceVolume").GetComponent<Text>().text = "Ambience Volume: " + SettingsManager.Instance.AmbientSourceVolume.ToString() + "%";
	}

	private void Update()
	{
		this.elapsedTime += Time.deltaTime;
		this.elapsedTimeSlider += Time.deltaTime;
		// Feeds this frame's direction into the filter, so WasPressed and IsPressed below reflect
		// current input.
		this.filteredDirection.Filter(InputManager.ActiveDevice.Direction, Time.deltaTime);
		// Up/down are edge-triggered (WasPressed, GetKeyDown), giving one move per press. Both
		// checks share elapsedTime, so once a move resets it, the down check fails in the same
		// frame.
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
		    (this.filteredDirection.Down.WasPressed ||
		    Input.GetKeyDown (KeyCode.S) ||
		    Input.GetKeyDown (KeyCode.DownArrow))) {
			this.elapsedTime = 0f;
			if (this.focusedBtn.down != null) {
				this.SetFocusedBtn(this.focusedBtn.down);
			}
		}
		// Left/right are level-triggered (IsPressed, GetKey), so a held input repeats a one-point
		// step each time the 0.1 s timer runs out, roughly ten steps per second. If both sides are
		// held, left fires first and resets the timer, which blocks right.
		if (this.elapsedTimeSlider >= this.elapsedTimeSliderReset && 
		    (this.filteredDirection.Left.IsPressed || 
		    Input.GetKey (KeyCode.A) || 
		    Input.GetKey (KeyCode.LeftArrow))) {
			this.elapsedTimeSlider = 0f;
			this.OnClick(false);
		}
		if (this.elapsedTimeSlider >= this.elapsedTimeSliderReset && 
		    (this.filteredDirection.Right.IsPressed ||
				Input.GetKey (KeyCode.D) ||
				Input.GetKey (KeyCode.RightArrow))) {
			this.elapsedTimeSlider = 0f;
			this.OnClick(true);
		}
	}

	public void SetFocusedBtn(SceneAudioUIElement focusedBtn)
	{
		// The element losing focus is made non-interactable and the EventSystem selection is
		// cleared before the new element is selected and enabled.
		this.focusedBtn.GetComponent<Selectable>().interactable = false;
		EventSystem.current.SetSelectedGameObject(null);
		this.focusedBtn = focusedBtn;
		this.focusedBtn.GetComponent<Selectable>().Select();
		this.focusedBtn.GetComponent<Selectable>().interactable = true;
		AudioManager.Instance.BtnHover();
		// All labels are reset first. A name other than the three cases leaves every label in its
		// original color.
		this.textMusicSourceVolume.color = this.originalColor;
		this.textSoundSourceVolume.color = this.originalColor;
		this.textAmbienceSourceVolume.color = this.originalColor;
		switch (focusedBtn.gameObject.name)
		{
		case "SliderMusicVolume":
			this.textMusicSourceVolume.color = this.selectedColor;
			break;
		case "SliderSFXVolume":
			this.textSoundSourceVolume.color = this.selectedColor;
			break;
		case "SliderAmbienceVolume":
			this.textAmbienceSourceVolume.color = this.selectedColor;
			break;
		}
	}

	public void BtnBack()
	{
		AudioManager.Instance.BtnClick();
		// The scene name is the cartridge enum name plus a suffix; for example, cartridge MS loads
		// "MSSceneOptions".
		SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneOptions");
	}

	/// <summary>
	/// A right value of true raises the focused volume by one point and false lowers it. Names
	/// outside the three cases change nothing.
	/// </summary>
	public void OnClick(bool right)
	{
		switch (this.focusedBtn.gameObject.name)
		{
		case "SliderMusicVolume":
			if (right) {
				// SetValueWithoutNotify moves the slider without running any onValueChanged
				// listener. The setting is then updated explicitly on the next line.
				this.sliderMusicSourceVolume.SetValueWithoutNotify(this.sliderMusicSourceVolume.value + 1f);
				SettingsManager.Instance.MusicSourceVolume += 1;
			} else {
				this.sliderMusicSourceVolume.SetValueWithoutNotify(this.sliderMusicSourceVolume.value - 1f);
				SettingsManager.Instance.MusicSourceVolume -= 1;
			}
			GameObject.Find("TextLabelMusicVolume").GetComponent<Text>().text = "Music Volume: " + SettingsManager.Instance.MusicSourceVolume.ToString() + "%";
			break;
		case "SliderSFXVolume":
			if (right) {
				this.sliderSoundSourceVolume.SetValueWithoutNotify(this.sliderSoundSourceVolume.value + 1f);
				SettingsManager.Instance.SoundSourceVolume += 1;
			} else {
				this.sliderSoundSourceVolume.SetValueWithoutNotify(this.sliderSoundSourceVolume.value - 1f);
				SettingsManager.Instance.SoundSourceVolume -= 1;
			}
			GameObject.Find("TextLabelSFXVolume").GetComponent<Text>().text = "SFX Volume: " + SettingsManager.Instance.SoundSourceVolume.ToString() + "%";
			break;
		case "SliderAmbienceVolume":
			if (right) {
				this.sliderAmbienceSourceVolume.SetValueWithoutNotify(this.sliderAmbienceSourceVolume.value + 1f);
				SettingsManager.Instance.AmbientSourceVolume += 1;
			} else {
				this.sliderAmbienceSourceVolume.SetValueWithoutNotify(this.sliderAmbienceSourceVolume.value - 1f);
				SettingsManager.Instance.AmbientSourceVolume -= 1;
			}
			GameObject.Find("TextLabelAmbienceVolume").GetComponent<Text>().text = "Ambience Volume: " + SettingsManager.Instance.AmbientSourceVolume.ToString() + "%";
			break;
		}
	}
	
	/// <summary>
	/// Copies the focused slider's value into the matching slider field and setting, then refreshes
	/// that label. The int cast truncates, so 57.8 becomes 57.
	/// </summary>
	public void OnSliderValueChanged()
	{
		switch (this.focusedBtn.gameObject.name)
		{
		case "SliderMusicVolume":
			this.sliderMusicSourceVolume.value = this.focusedBtn.GetComponent<Slider>().value;
			SettingsManager.Instance.MusicSourceVolume = (int)this.focusedBtn.GetComponent<Slider>().value;
			GameObject.Find("TextLabelMusicVolume").GetComponent<Text>().text = "Music Volume: " + SettingsManager.Instance.MusicSourceVolume.ToString() + "%";
			break;
		case "SliderSFXVolume":
			this.sliderSoundSourceVolume.value = this.focusedBtn.GetComponent<Slider>().value;
			SettingsManager.Instance.SoundSourceVolume = (int)this.focusedBtn.GetComponent<Slider>().value;
			GameObject.Find("TextLabelSFXVolume").GetComponent<Text>().text = "SFX Volume: " + SettingsManager.Instance.SoundSourceVolume.ToString() + "%";
			break;
		case "SliderAmbienceVolume":
			this.sliderAmbienceSourceVolume.value = this.focusedBtn.GetComponent<Slider>().value;
			SettingsManager.Instance.AmbientSourceVolume = (int)this.focusedBtn.GetComponent<Slider>().value;
			GameObject.Find("TextLabelAmbienceVolume").GetComponent<Text>().text = "Ambience Volume: " + SettingsManager.Instance.AmbientSourceVolume.ToString() + "%";
			break;
		}
	}
}
