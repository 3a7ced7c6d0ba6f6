/*
 * Runs the screen where a player hosts an online game. On wake it shows the Photon player name and
 * builds a random room name. On start it fills a map list for the current game mode type and
 * selects the first button. Each frame it moves gamepad or keyboard focus between linked
 * SceneHostOnlineUIElement buttons and redraws the connection status and player and room counts.
 * BtnCreateGame hands the room name and the serialized map list to ServerOptions.CreateRoom, and
 * BtnBack returns to the main menu scene for the current cartridge.
 */
using System.Collections.Generic;
using InControl;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SceneHostOnline : MonoBehaviour
{
    public Text textUserOnlineAndGamesNumber;
    public Text textConnectionStatus;
    public Text textPlayerName;
    public Text textGameName;
    private bool connectFailed = false;
    /// <summary>
    /// InControl control that filters the active device's direction every frame. Its Up and Down
    /// WasPressed values fire once, when the filtered value crosses the threshold set in Awake.
    /// </summary>
    TwoAxisInputControl filteredDirection;
    public SceneHostOnlineUIElement focusedBtn;
    /// <summary>
    /// Seconds since focus last moved. A move needs at least elapsedTimeReset (0.1 s) to have
    /// passed, and each accepted press sets this back to 0.
    /// </summary>
    private float elapsedTime = 0;
    /// <summary>
    /// Prefix for the room name; Awake appends a random number to it.
    /// </summary>
    private string roomName = "G_";
    /// <summary>
    /// Maps for the selected game mode. Start fills it once, and BtnCreateGame serializes it into
    /// the room.
    /// </summary>
    private List<MapQueueEntry> m_MapQueue = new List<MapQueueEntry>();
    private float elapsedTimeReset = 0.1f;

    private void Awake()
    {
        textPlayerName.GetComponent<Text>().text = PhotonNetwork.playerName;
        // The int overload of Random.Range excludes its upper bound, so the suffix runs from 1 to
        // 9998, giving for example "G_4521". The same name is shown in Start and passed to
        // CreateRoom.
        roomName = roomName + Random.Range(1, 9999);
        filteredDirection = new TwoAxisInputControl();
        // An axis must pass 0.5 before Up or Down count as pressed, so slight stick drift does not
        // move focus.
        filteredDirection.StateThreshold = 0.5f;
    }

    void Start()
    {
        // m_MapQueue is never cleared, so a second call would append every map again.
        AddMapsToQueue();
        textGameName.text = roomName;
        // focusedBtn must be assigned before Start. A null value throws here and again in Update.
        focusedBtn.GetComponent<Selectable>().Select();
    }

    private void Update()
    {
        elapsedTime += Time.deltaTime;
        var device = InputManager.ActiveDevice;
        filteredDirection.Filter(device.Direction, Time.deltaTime);

        // Both direction checks share one timer. If Up moves focus it sets elapsedTime to 0, so
        // the Down check below fails in the same frame and only one move happens.
        if (elapsedTime >= elapsedTimeReset)
        {
            // Gamepad up, W or the up arrow all count as up. A press with no up link still
            // restarts the timer but leaves focus where it is.
            if (filteredDirection.Up.WasPressed || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
            {
                elapsedTime = 0;
                if (focusedBtn.up != null)
                    SetFocusedBtn(focusedBtn.up);
            }
        }

        if (elapsedTime >= elapsedTimeReset)
        {
            if (filteredDirection.Down.WasPressed || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
            {
                elapsedTime = 0;
                if (focusedBtn.down != null)
                    SetFocusedBtn(focusedBtn.down);
            }
        }

        // The status text is rebuilt from Photon's state every frame, so it follows connecting and
        // disconnecting without any callbacks.
        if (!PhotonNetwork.connected)
        {
            if (PhotonNetwork.connecting)
                textConnectionStatus.text = "Connecting to: " + PhotonNetwork.ServerAddress;
            else
                textConnectionStatus.text = "Not connected. Check console output. Detailed connection state: " + PhotonNetwork.connectionStateDetailed + " Server: " + PhotonNetwork.ServerAddress;

            if (connectFailed)
            {
                textConnectionStatus.text = "Connection failed. Check setup and use Setup Wizard to fix configuration.";
                textConnectionStatus.text = "Server: " + PhotonNetwork.ServerAddress;
                textConnectionStatus.text = "AppId: " + PhotonNetwork.PhotonServerSettings.AppID.Substring(0, 8) + "****"; 
            }
        }
        else
        {
            textConnectionStatus.text = "Success Connected";
        }
        // Counts come from Photon each frame; for example, 12 players in 3 rooms shows "12 User(s)
        // online in 3 Game(s).".
        textUserOnlineAndGamesNumber.text = PhotonNetwork.countOfPlayers + " User(s) online in " + PhotonNetwork.countOfRooms + " Game(s).";
    }

    /// <summary>
    /// Hands focus to a new button in this order: the old button is made non-interactable, the
    /// EventSystem selection is cleared so the next Select counts as a change, the new button is
    /// selected, the hover sound plays, and the new button is made interactable. Update and
    /// SceneHostOnlineUIElement.BtnHover both call this.
    /// </summary>
    public void SetFocusedBtn(SceneHostOnlineUIElement focusedBtn)
    {
        this.focusedBtn.GetComponent<Selectable>().interactable = false;
        EventSystem.current.SetSelectedGameObject(null);
        this.focusedBtn = focusedBtn;
        focusedBtn.GetComponent<Selectable>().Select();
        AudioManager.Instance.BtnHover();
        this.focusedBtn.GetComponent<Selectable>().interactable = true;
    }

    /// <summary>
    /// Picks a map array from ServerOptions by GameManager.Instance.gameModeType and tags each map
    /// with Adventure or BeatYourScore. A type with no case leaves the queue empty.
    /// </summary>
    private void AddMapsToQueue()
    {
        switch (GameManager.Instance.gameModeType)
        {
            case GameManager.GameModeType.MSAdventure:
                for (int i = 0; i < ServerOptions.AvailableMapsGameModeAdventureMS.Length; i++)
                {
                    AddMapToQueue(ServerOptions.AvailableMapsGameModeAdventureMS[i], GameMode.Adventure);
                }
                break;
            case GameManager.GameModeType.GBAdventure:
                for (int i = 0; i < ServerOptions.AvailableMapsGameModeAdventureGB.Length; i++)
                {
                    AddMapToQueue(ServerOptions.AvailableMapsGameModeAdventureGB[i], GameMode.Adventure);
                }
                break;
            case GameManager.GameModeType.USAdventure:
                for (int i = 0; i < ServerOptions.AvailableMapsGameModeAdventureUS.Length; i++)
                {
                    AddMapToQueue(ServerOptions.AvailableMapsGameModeAdventureUS[i], GameMode.Adventure);
                }
                break;
            case GameManager.GameModeType.USBeatYourScore:
                for (int i = 0; i < ServerOptions.AvailableMapsGameModeBeatYourScoreUS.Length; i++)
                {
                    AddMapToQueue(ServerOptions.AvailableMapsGameModeBeatYourScoreUS[i], GameMode.BeatYourScore);
                }
                break;
            case GameManager.GameModeType.BEAdventure:
                for (int i = 0; i < ServerOptions.AvailableMapsGameModeAdventureBE.Length; i++)
                {
                    AddMapToQueue(ServerOptions.AvailableMapsGameModeAdventureBE[i], GameMode.Adventure);
                }
                break;
            case GameManager.GameModeType.BEBeatYourScore:
                for (int i = 0; i < ServerOptions.AvailableMapsGameModeBeatYourScoreBE.Length; i++)
                {
                    AddMapToQueue(ServerOptions.AvailableMapsGameModeBeatYourScoreBE[i], GameMode.BeatYourScore);
                }
                break;
            case GameManager.GameModeType.XTAdventure:
                for (int i = 0; i < ServerOptions.AvailableMapsGameModeAdventureXT.Length; i++)
                {
                    AddMapToQueue(ServerOptions.AvailableMapsGameModeAdventureXT[i], GameMode.Adventure);
                }
                break;
            case GameManager.GameModeType.FPAdventure:
                for (int i = 0; i < ServerOptions.AvailableMapsGameModeAdventureXT.Length; i++)
                {
                    AddMapToQueue(ServerOptions.AvailableMapsGameModeAdventureXT[i], GameMode.Adventure);
                }
                break;
            case GameManager.GameModeType.TPAdventure:
                for (int i = 0; i < ServerOptions.AvailableMapsGameModeAdventureXT.Length; i++)
                {
                    AddMapToQueue(ServerOptions.AvailableMapsGameModeAdventureXT[i], GameMode.Adventure);
                }
                break;
            case GameManager.GameModeType.BROBeatYourScore:
                for (int i = 0; i < ServerOptions.AvailableMapsGameModeBeatYourScoreBRO.Length; i++)
                {
                    AddMapToQueue(ServerOptions.AvailableMapsGameModeBeatYourScoreBRO[i], GameMode.BeatYourScore);
                }
                break;
        }
    }

    /// <summary>
    /// Wraps one scene name and its mode in a MapQueueEntry and appends it, keeping the order of
    /// the source array.
    /// </summary>
    private void AddMapToQueue(string map, GameMode mode)
    {
        MapQueueEntry entry = new MapQueueEntry
        {
            Name = map,
            Mode = mode
        };
        m_MapQueue.Add(entry);
    }

    /// <summary>
    /// Acts only while Photon is connected; otherwise the press does nothing and plays no sound.
    /// The room takes the on-screen name, with the map queue turned into one string by
    /// MapQueue.ListToString.
    /// </summary>
    public void BtnCreateGame()
    {
        if (PhotonNetwork.connected)
        {
            AudioManager.Instance.BtnClick();
            ServerOptions.CreateRoom(roomName, MapQueue.ListToString(m_MapQueue), 5);
        }
        else
        {
        }
    }

    /// <summary>
    /// Chooses the main menu scene from GameManager.Instance.gameModeCartridge. A cartridge with no
    /// case, such as FP or BRO, loads nothing, so the screen stays open after the click sound.
    /// </summary>
    public void BtnBack()
    {
        AudioManager.Instance.BtnClick();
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
            case GameManager.GameModeCartridge.TP:
                SceneManager.LoadScene("TPSceneMainMenu");
                break;
        }
    }
}
