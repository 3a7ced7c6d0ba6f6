using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a Photon session: offline, a room of one at once; online, a connection whose lobby leads
/// on to the room list. It makes itself when first asked for, tagged "MultiplayerConnector" so
/// the menus can find and destroy it, and is kept across scenes.
/// </summary>
public class MultiplayerConnector : MonoBehaviour
{
    public const string GameVersion = "1.0";
    public const string OfflineRoomName = "OfflineRoom";

    private static MultiplayerConnector instance;
    private bool loadRoomListOnLobby;

    /// <summary>
    /// The live connector, or a new one when there is none (a destroyed one counts as none).
    /// </summary>
    public static MultiplayerConnector Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject connector = new GameObject("MultiplayerConnector");
                connector.tag = "MultiplayerConnector";
                DontDestroyOnLoad(connector);
                instance = connector.AddComponent<MultiplayerConnector>();
            }
            return instance;
        }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// With GameManager's offlineMode the room exists when this returns, so the caller can load a
    /// level on its next line. Otherwise Photon connects over the following frames. The flag is
    /// taken for this call only: the offline selects set it before each Connect, the join-online
    /// select does not.
    /// </summary>
    public void Connect()
    {
        if (GameManager.Instance.offlineMode)
        {
            GameManager.Instance.offlineMode = false;
            PhotonNetwork.offlineMode = true;
            PhotonNetwork.CreateRoom(OfflineRoomName);
        }
        else
        {
            loadRoomListOnLobby = true;
            PhotonNetwork.ConnectUsingSettings(GameVersion);
        }
    }

    /// <summary>
    /// Photon's callback. Only the first lobby after an online Connect goes to the room list; a
    /// lobby joined again after leaving a room does not.
    /// </summary>
    void OnJoinedLobby()
    {
        if (!loadRoomListOnLobby)
        {
            return;
        }
        loadRoomListOnLobby = false;
        SceneManager.LoadScene(GameManager.Instance.gameModeCartridge.ToString() + "SceneJoinOnline");
    }
}
