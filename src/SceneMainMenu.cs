/*
 * Runs the main menu. Start puts the game back into a fresh state: it unpauses, destroys leftover
 * players, joysticks, crosshairs and network objects, leaves Photon, and resets the timer,
 * pickups, players and enemies. The button handlers load scenes named after the current cartridge,
 * such as "BESceneSettings". On non-mobile builds, Update moves focus between linked
 * SceneMainMenuUIElement buttons, and SetFocusedBtn is shared with the elements' hover handler.
 */
using InControl;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class SceneMainMenu : MonoBehaviour
{
    public AudioClip mainMenuMusic;
    TwoAxisInputControl filteredDirection;
    /// <summary>
    /// May be null. Start, Update and SetFocusedBtn all check for that before using it.
    /// </summary>
    public SceneMainMenuUIElement focusedBtn;
    private float elapsedTime = 0;
    private float elapsedTimeReset = 0.1f;
    
    private void Awake()
    {
        filteredDirection = new TwoAxisInputControl();
        filteredDirection.StateThreshold = 0.5f;
    }

    void Start()
    {
        GameManager.Instance.UnPauseGame();
        // The flag is cleared once the loop starts, so coming back to the menu later does not
        // restart the music.
        if (GameManager.Instance.playMainMenuMusic)
        {
            GameManager.Instance.playMainMenuMusic = false;
            // Scales the stored setting by 0.01 into an AudioSource volume; for example, 80
            // becomes 0.8.
            AudioManager.Instance.PlayLoopMusic(mainMenuMusic, SettingsManager.Instance.MusicSourceVolume * 0.01f);
        }
        // The crosshair and joystick objects are destroyed through the controller's references
        // before the player itself, so they are removed even when they are not children of the
        // player.
        var players = GameObject.FindGameObjectsWithTag("Player");
        foreach (var player in players)
        {
            if (player.GetComponent<PlayerControllerTopDown>() != null)
            {
                Destroy(player.GetComponent<PlayerControllerTopDown>().playerCrosshairGO);
            }
            if (player.GetComponent<PlayerControllerBeatEmUp>() != null)
            {
                Destroy(player.GetComponent<PlayerControllerBeatEmUp>().joystickGO);
            }
            Destroy(player);
        }
        // Leftover objects tagged VirtualJoystick, Dead, Shadow and PlayerCrosshair are removed by
        // tag. Destroy takes effect at the end of the frame.
        var joysticks = GameObject.FindGameObjectsWithTag("VirtualJoystick");
        foreach (var joystick in joysticks)
        {
            Destroy(joystick);
        }
        var deads = GameObject.FindGameObjectsWithTag("Dead");
        foreach (var dead in deads)
        {
            Destroy(dead);
        }
        var shadows = GameObject.FindGameObjectsWithTag("Shadow");
        foreach (var shadow in shadows)
        {
            Destroy(shadow);
        }
        var crosshairs = GameObject.FindGameObjectsWithTag("PlayerCrosshair");
        foreach (var crosshair in crosshairs)
        {
            Destroy(crosshair);
        }
        if(GameObject.FindGameObjectWithTag("MultiplayerConnector") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("MultiplayerConnector"));
        }
        // Leaves the room and the lobby, then disconnects, so an online session ends when the
        // player returns to the menu.
        if (PhotonNetwork.connected)
        {
            PhotonNetwork.LeaveRoom();
            PhotonNetwork.LeaveLobby();
            PhotonNetwork.Disconnect();
        }
        Timer.Instance.Pause();
        Timer.Instance.ResetTimeStored();
        LoadSettings();
        PickupItemManager.Instance.Reset();
        if (focusedBtn != null)
            focusedBtn.GetComponent<Selectable>().Select();
        switch (GameManager.Instance.gameModeCartridge)
        {
            case GameManager.GameModeCartridge.MS:
                break;
            case GameManager.GameModeCartridge.GB:
                break;
            case GameManager.GameModeCartridge.US:
                // Only the US cartridge touches personal-best text: it shows the best score for
                // Beat Your Score and blanks it for other types. GameObject.Find returns null when
                // an object is missing from the scene, which would throw here.
                if (GameManager.Instance.gameModeType == GameManager.GameModeType.USBeatYourScore)
                {
                    GameObject.Find("PersonalBestText").GetComponent<Text>().text = PlayerStatistics.Instance.GetPersonalBestScore().ToString();
                }
                else
                {
                    GameObject.Find("LabelPersonalBest").GetComponent<Text>().text = string.Empty;
                    GameObject.Find("PersonalBestText").GetComponent<Text>().text = string.Empty;
                }
                break;
            case GameManager.GameModeCartridge.XT:
                break;
            case GameManager.GameModeCartridge.DT:
                break;
            case GameManager.GameModeCartridge.BE:
                break;
            case GameManager.GameModeCartridge.FP:
                break;
            case GameManager.GameModeCartridge.TP:
                break;
            case GameManager.GameModeCartridge.BRO:
                break;
        }
        // The managers are reset after the teardown above, and canAttackPlayer is switched back on
        // for the next run.
        PlayerManager.Instance.Reset();
        EnemyManagerr.Instance.Reset();
        Timer.Instance.Reset();
        AudioManager.Instance.StopLoopAnbientMusic();
        GameManager.Instance.canAttackPlayer = true;
    }

    /// <summary>
    /// Clears any existing players before creating a new one, so mobile character select starts
    /// from a freshly created player.
    /// </summary>
    public void BtnPlayMobile()
    {
        if (PlayerManager.Instance.players.Count >= 1)
        {
            PlayerManager.Instance.players.Clear();
            PlayerManager.Instance.Reset();
        }
        PlayerManager.Instance.CreatePlayer(null);
        SceneManager.LoadScene("BESceneCharacterSelectMobile");
    }

    private void Update()
    {
        // Mobile builds skip direction navigation, and the focus timer does not advance there.
        if (!GameManager.Instance.isMobileVersion)
        {
            elapsedTime += Time.deltaTime;
            var device = InputManager.ActiveDevice;
            filteredDirection.Filter(device.Direction, Time.deltaTime);

            // Uses the same shared 0.1 s timer as the online screens, so a move up blocks a move
            // down in the same frame.
            if (elapsedTime >= elapsedTimeReset)
            {
                if (filteredDirection.Up.WasPressed || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
                {
                    elapsedTime = 0;
                    if (focusedBtn != null && focusedBtn.up != null)
                        SetFocusedBtn(focusedBtn.up);
                }
            }

            if (elapsedTime >= elapsedTimeReset)
            {
                if (filteredDirection.Down.WasPressed || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    elapsedTime = 0;
                    if (focusedBtn != null && focusedBtn.down != null)
                        SetFocusedBtn(focusedBtn.down);
                }
            }
        }
    }

    /// <summary>
    /// The null check allows a first focus when no button was set yet. The incoming button itself
    /// must not be null.
    /// </summary>
    public void SetFocusedBtn(SceneMainMenuUIElement focusedBtn)
    {
        if (this.focusedBtn != null)
            this.focusedBtn.GetComponent<Selectable>().interactable = false;
        EventSystem.current.SetSelectedGameObject(null);
        this.focusedBtn = focusedBtn;
        focusedBtn.GetComponent<Selectable>().Select();
        AudioManager.Instance.BtnHover();
        this.focusedBtn.GetComponent<Selectable>().interactable = true;
    }

    /// <summary>
    /// Both play buttons load the same cartridge scene, for example "USSceneCharacterSelect"; this
    /// method does not choose between modes.
    /// </summary>
    public void BtnPlayAdventure()
    {
        AudioManager.Instance.BtnClick();
        SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneCharacterSelect");
    }

    public void BtnPlayBeatYourScore()
    {
        AudioManager.Instance.BtnClick();
        SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneCharacterSelect");
    }

    public void BtnSettings()
    {
        AudioManager.Instance.BtnClick();
        SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneSettings");
    }

    public void BtnOptions()
    {
        AudioManager.Instance.BtnClick();
        SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneOptions");
    }

    public void BtnMod()
    {
        AudioManager.Instance.BtnClick();
        SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneMod");
    }

    /// <summary>
    /// Forces the cartridge's Adventure type before loading, because the host screen and SceneJoin
    /// pick maps and levels from gameModeType. Cartridges with no case here, such as DT and BRO,
    /// keep their current type.
    /// </summary>
    public void BtnJoinOnline()
    {
        AudioManager.Instance.BtnClick();
        switch (GameManager.Instance.gameModeCartridge)
        {
            case GameManager.GameModeCartridge.MS:
                GameManager.Instance.gameModeType = GameManager.GameModeType.MSAdventure;
                break;
            case GameManager.GameModeCartridge.GB:
                GameManager.Instance.gameModeType = GameManager.GameModeType.GBAdventure;
                break;
            case GameManager.GameModeCartridge.US:
                GameManager.Instance.gameModeType = GameManager.GameModeType.USAdventure;
                break;
            case GameManager.GameModeCartridge.XT:
                GameManager.Instance.gameModeType = GameManager.GameModeType.XTAdventure;
                break;
            case GameManager.GameModeCartridge.BE:
                GameManager.Instance.gameModeType = GameManager.GameModeType.BEAdventure;
                break;
            case GameManager.GameModeCartridge.FP:
                GameManager.Instance.gameModeType = GameManager.GameModeType.FPAdventure;
                break;
            case GameManager.GameModeCartridge.TP:
                GameManager.Instance.gameModeType = GameManager.GameModeType.TPAdventure;
                break;
        }
        SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneCharacterSelectJoinOnline");
    }

    public void BtnControls()
    {
        AudioManager.Instance.BtnClick();
        SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneControls");
    }

    public void BtnQuit()
    {
        AudioManager.Instance.BtnClick();
        Application.Quit();
    }

    /// <summary>
    /// Applies both stored volumes to the AudioManager sources, using the same 0.01 scaling as the
    /// music in Start.
    /// </summary>
    public void LoadSettings()
    {
        AudioManager.Instance.musicSource.volume = SettingsManager.Instance.MusicSourceVolume * 0.01f;
        AudioManager.Instance.soundSource.volume = SettingsManager.Instance.SoundSourceVolume * 0.01f;
    }
}
