/*
 * Runs the join-online screen. Each frame it moves focus between linked SceneJoinOnlineUIElement
 * buttons, shows the Photon connection state with user and room counts, and fills up to five table
 * rows from Photon's room list. Each row shows a room's name, its player count, the game mode from
 * room property "C1", and a shortened map name from property "C0"; unused rows read "Empty".
 * BtnJoinGame joins the room on a given row if it has space, and BtnBack returns to the
 * cartridge's main menu.
 */
using InControl;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class SceneJoinOnline : MonoBehaviour
{
    public Text textUserOnlineAndGamesNumber;
    public Text textConnectionStatus;
    /// <summary>
    /// Room list re-read by Update every frame, so a row index passed to BtnJoinGame matches what
    /// is on screen.
    /// </summary>
    private RoomInfo[] roomInfo;
    /// <summary>
    /// Parallel row arrays. Update writes indexes 0 to 4 of each, so every array needs at least
    /// five entries.
    /// </summary>
    public Text[] textGameName;
    public Text[] textPlayers;
    public Text[] textGameMode;
    public Text[] textMap;
    private bool connectFailed = false;
    TwoAxisInputControl filteredDirection;
    public SceneJoinOnlineUIElement focusedBtn;
    /// <summary>
    /// Seconds since focus last moved. A move needs at least elapsedTimeReset (0.1 s), and each
    /// accepted press sets this back to 0.
    /// </summary>
    private float elapsedTime = 0;
    private float elapsedTimeReset = 0.1f;

    private void Awake()
    {
        filteredDirection = new TwoAxisInputControl();
        filteredDirection.StateThreshold = 0.5f;
    }

    void Start()
    {
        focusedBtn.GetComponent<Selectable>().Select();
    }

    private void Update()
    {
        elapsedTime += Time.deltaTime;
        var device = InputManager.ActiveDevice;
        filteredDirection.Filter(device.Direction, Time.deltaTime);

        // Up and Down share the timer, so a move up blocks a move down in the same frame.
        if (elapsedTime >= elapsedTimeReset)
        {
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

        if (!PhotonNetwork.connected)
        {
            if (PhotonNetwork.connecting)
                textConnectionStatus.text = "Connecting to: " + PhotonNetwork.ServerAddress;
            else
                textConnectionStatus.text = "Not connected. Check console output. Detailed connection state: " + PhotonNetwork.connectionStateDetailed + " Server: " + PhotonNetwork.ServerAddress;

            if (connectFailed)
            {
                textConnectionStatus.text = "Connection failed. Check setup and use Setup Wizard to fix configuration.";
                textConnectionStatus.text += " Server: " + PhotonNetwork.ServerAddress;
                textConnectionStatus.text += " AppId: " + PhotonNetwork.PhotonServerSettings.AppID.Substring(0, 8) + "****"; 
            }
        }
        else
        {
            textConnectionStatus.text = "Success Connected";
        }
        textUserOnlineAndGamesNumber.text = PhotonNetwork.countOfPlayers + " User(s) online in " + PhotonNetwork.countOfRooms + " Game(s).";
        // Rows follow the order of Photon's room list; rooms after the fifth are not shown.
        roomInfo = PhotonNetwork.GetRoomList();
        for (int i = 0; i < roomInfo.Length && i < 5; i++)
        {
            textGameName[i].text = roomInfo[i].name;
            textPlayers[i].text = "" + roomInfo[i].playerCount + "/" + roomInfo[i].maxPlayers;
            // Property "C1" holds the mode as a number; casting it to GameMode prints the enum
            // name, for example "Adventure".
            textGameMode[i].text = "" + (GameMode)(int)roomInfo[i].customProperties["C1"];
            string map = (string)roomInfo[i].customProperties["C0"];
            // Strips a known scene-name prefix for display; for example,
            // "MSSceneLevelAdventure1_1" becomes "1_1". A name with no listed prefix is shown
            // whole.
            if (map.Contains("MSSceneLevelAdventure"))
                map = map.Replace("MSSceneLevelAdventure", string.Empty);
            else if (map.Contains("GBSceneLevelAdventure"))
                map = map.Replace("GBSceneLevelAdventure", string.Empty);
            else if (map.Contains("USSceneLevelAdventure"))
                map = map.Replace("USSceneLevelAdventure", string.Empty);
            else if (map.Contains("USSceneLevelBeatYourScore"))
                map = map.Replace("USSceneLevelBeatYourScore", string.Empty);
            else if (map.Contains("FPSceneLevelAdventure"))
                map = map.Replace("FPSceneLevelAdventure", string.Empty);
            if (map.Contains("XTSceneLevelAdventure"))
                map = map.Replace("XTSceneLevelAdventure", string.Empty);
            textMap[i].text = "" + map;
        }
        // Rows from the room count up to the fifth are reset to "Empty", which clears text left by
        // rooms that have since closed.
        for (int i = PhotonNetwork.GetRoomList().Length; i < 5; i++)
        {
            textGameName[i].text = "Empty";
            textPlayers[i].text = "Empty";
            textGameMode[i].text = "Empty";
            textMap[i].text = "Empty";
        }
    }

    /// <summary>
    /// Same focus hand-off as on the host screen: disable the old button, clear the EventSystem
    /// selection, select the new button, play the hover sound, then enable the new button.
    /// </summary>
    public void SetFocusedBtn(SceneJoinOnlineUIElement focusedBtn)
    {
        this.focusedBtn.GetComponent<Selectable>().interactable = false;
        EventSystem.current.SetSelectedGameObject(null);
        this.focusedBtn = focusedBtn;
        focusedBtn.GetComponent<Selectable>().Select();
        AudioManager.Instance.BtnHover();
        this.focusedBtn.GetComponent<Selectable>().interactable = true;
    }

    /// <summary>
    /// index is the row number. The call does nothing when that row has no room or the room is
    /// already full; for example, a room at 4/4 cannot be joined.
    /// </summary>
    public void BtnJoinGame(int index)
    {
        if (index < roomInfo.Length && roomInfo[index].playerCount < roomInfo[index].maxPlayers)
        {
            string map = (string)roomInfo[index].customProperties["C0"];
            PhotonNetwork.JoinRoom(roomInfo[index].name);
        }
        else
        {
        }
    }

    /// <summary>
    /// Cartridges without their own case fall to the default, which builds the scene name from the
    /// enum name; for example, BE gives "BESceneMainMenu". No click sound plays here.
    /// </summary>
    public void BtnBack()
    {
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
            case GameManager.GameModeCartridge.FP:
                SceneManager.LoadScene("FPSceneMainMenu");
                break;
            default:
                SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneMainMenu");
                break;
        }
    }
}
