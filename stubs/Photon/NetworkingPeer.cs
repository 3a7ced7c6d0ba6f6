// Stand-in for Photon PUN's NetworkingPeer (PhotonNetwork.networkingPeer), in-process: only the level-loading members the scripts use; not Photon's code.

public class NetworkingPeer
{
    /// <summary>Set by the scripts while a level loads with the message queue paused.</summary>
    public bool loadingLevelAndPausedNetwork;

    public string ServerAddress
    {
        get { return PhotonNetwork.PhotonServerSettings.ServerAddress + ":" + PhotonNetwork.PhotonServerSettings.ServerPort; }
    }

    /// <summary>With automaticallySyncScene, the master client stores the level in the room's "curScn" property.</summary>
    public void SetLevelInPropsIfSynced(object levelId)
    {
        if (!PhotonNetwork.automaticallySyncScene || !PhotonNetwork.isMasterClient || PhotonNetwork.room == null || levelId == null) return;
        if (object.Equals(PhotonNetwork.room.customProperties["curScn"], levelId)) return;
        ExitGames.Client.Photon.Hashtable props = new ExitGames.Client.Photon.Hashtable();
        props["curScn"] = levelId is string ? levelId : levelId.ToString();
        PhotonNetwork.room.SetCustomProperties(props);
    }
}
