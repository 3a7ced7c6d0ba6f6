using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

/// <summary>
/// Base of the level game modes. GameModeManager makes one current; the modes act only while
/// they are.
/// </summary>
public abstract class GameModeBase : MonoBehaviour
{
    public abstract void OnSetup();

    public abstract void OnTearDown();

    public abstract GameMode GetGameModeType();

    public abstract bool IsRoundFinished();

    public abstract bool IsUsingTeams();

    public virtual bool IsAllPlayersDead()
    {
        return false;
    }

    /// <summary>
    /// The master client moves the room's rotation on by one (after the last map, back to the
    /// first) and loads that map. A room with no queue (offline play) ends the run at the
    /// cartridge's main menu.
    /// </summary>
    public void LoadNextMap()
    {
        if (!PhotonNetwork.isMasterClient)
        {
            return;
        }

        List<MapQueueEntry> queue = MapQueue.GetQueue();
        if (queue.Count == 0)
        {
            PhotonNetwork.LoadLevel(GameManager.Instance.gameModeCartridge + "SceneMainMenu");
            return;
        }

        int nextIndex = (MapQueue.GetCurrentIndex() + 1) % queue.Count;
        MapQueueEntry nextMap = queue[nextIndex];
        Hashtable customRoomProperties = new Hashtable();
        customRoomProperties[MapQueue.IndexKey] = nextIndex;
        customRoomProperties["C0"] = nextMap.Name;
        customRoomProperties["C1"] = (int)nextMap.Mode;
        PhotonNetwork.room.SetCustomProperties(customRoomProperties);
        PhotonNetwork.LoadLevel(nextMap.Name);
    }
}
