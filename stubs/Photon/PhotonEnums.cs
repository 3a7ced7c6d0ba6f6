// Stand-in for Photon PUN classic's enums and [PunRPC] attribute (PhotonTargets, ConnectionState, ClientState), in-process; not Photon's code.

/// <summary>Marks a method that PhotonView.RPC may call.</summary>
[System.AttributeUsage(System.AttributeTargets.Method)]
public class PunRPC : System.Attribute { }

/// <summary>The targets the scripts send RPCs to (PUN's values); both reach this client.</summary>
public enum PhotonTargets { All = 0, AllBufferedViaServer = 6 }

public enum ConnectionState { Disconnected, Connecting, Connected }

/// <summary>PhotonNetwork.connectionStateDetailed: the client's detailed state, as PUN classic names it (PUN's values).</summary>
public enum ClientState
{
    PeerCreated = 1, JoinedLobby = 4, Joining = 8, Joined = 9, ConnectingToMasterserver = 12, Disconnected = 15, ConnectedToMaster = 16
}
