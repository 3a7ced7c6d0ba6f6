/*
 * Picks and loads the first level once the local client has joined a Photon room. In offline mode
 * it creates the local player and chooses a scene from GameManager.Instance.gameModeType, choosing
 * at random for US Beat Your Score. Online it loads the current map from MapQueue, or leaves the
 * room when there is none.
 */
using UnityEngine;

public class SceneJoin : MonoBehaviour
{
    /// <summary>
    /// Photon invokes this by its method name once a room is joined, so nothing subscribes to it.
    /// Renaming it would stop the level from loading.
    /// </summary>
    private void OnJoinedRoom()
    {
        if (PhotonNetwork.offlineMode)
        {
            // The local player is created with no team before the level load is requested.
            PlayerManager.Instance.CreateLocalPlayer(Team.None);
            switch (GameManager.Instance.gameModeType)
            {
                case GameManager.GameModeType.MSAdventure:
                    PhotonNetwork.LoadLevel("MSSceneLevelAdventure1_1");
                    break;
                case GameManager.GameModeType.GBAdventure:
                    PhotonNetwork.LoadLevel("GBSceneLevelAdventure1_1");
                    break;
                case GameManager.GameModeType.USAdventure:
                    PhotonNetwork.LoadLevel("USSceneLevelAdventure1_1");
                    break;
                case GameManager.GameModeType.USBeatYourScore:
                    // The int overload excludes its upper bound, so this yields 0, 1 or 2, one for
                    // each of the three scenes below.
                    switch (Random.RandomRange(0, 3))
                    {
                        case 0:
                            PhotonNetwork.LoadLevel("USSceneLevelBeatYourScore1_1");
                            break;
                        case 1:
                            PhotonNetwork.LoadLevel("USSceneLevelBeatYourScore2_1");
                            break;
                        case 2:
                            PhotonNetwork.LoadLevel("USSceneLevelBeatYourScore3_1");
                            break;
                    }
                    break;
                case GameManager.GameModeType.XTAdventure:
                    PhotonNetwork.LoadLevel("XTSceneLevelAdventure1_1");
                    break;
                case GameManager.GameModeType.BEAdventure:
                    PhotonNetwork.LoadLevel("BESceneLevelAdventure1_1");
                    break;
                case GameManager.GameModeType.BEBeatYourScore:
                    switch (Random.RandomRange(0, 1))
                    {
                        case 0:
                            PhotonNetwork.LoadLevel("BESceneLevelBeatYourScore1_1");
                            break;
                        case 1:
                            PhotonNetwork.LoadLevel("BESceneLevelBeatYourScore2_1");
                            break;
                        case 2:
                            PhotonNetwork.LoadLevel("BESceneLevelBeatYourScore3_1");
                            break;
                    }
                    break;
                case GameManager.GameModeType.DTAdventure:
                    PhotonNetwork.LoadLevel("DTSceneLevelAdventure1_1");
                    break;
                case GameManager.GameModeType.FPAdventure:
                    PhotonNetwork.LoadLevel("FPSceneLevelAdventure1_1");
                    break;
                case GameManager.GameModeType.TPAdventure:
                    PhotonNetwork.LoadLevel("TPSceneLevelAdventure1_1");
                    break;
                case GameManager.GameModeType.BROBeatYourScore:
                    switch (0)
                    {
                        case 0:
                            PhotonNetwork.LoadLevel("BROSceneLevelBeatYourScore1_1");
                            break;
                        case 1:
                            PhotonNetwork.LoadLevel("BROSceneLevelBeatYourScore2_1");
                            break;
                        case 2:
                            PhotonNetwork.LoadLevel("BROSceneLevelBeatYourScore3_1");
                            break;
                    }
                    break;
            }
        }
        else
        {
            // Online, the scene name comes from MapQueue's current entry instead of from the game
            // mode type.
            var map = MapQueue.GetCurrentMap();
            // With no current map the client leaves the room and returns before any player is
            // created.
            if (map.Equals(MapQueueEntry.None))
            {
                PhotonNetwork.LeaveRoom();
                return;
            }
            PlayerManager.Instance.CreateLocalPlayer(Team.None);
            PhotonNetwork.LoadLevel(map.Name);
        }
    }
}
