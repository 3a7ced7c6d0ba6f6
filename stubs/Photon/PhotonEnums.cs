// Stand-in for Photon PUN classic's enums and [PunRPC] attribute (PhotonTargets, ConnectionState, ClientState, HostingOption, LobbyType), in-process; not Photon's code.

/// <summary>Marks a method that PhotonView.RPC may call.</summary>
[System.AttributeUsage(System.AttributeTargets.Method)]
public class PunRPC : System.Attribute { }

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

public enum ConnectionState { Disconnected, Connecting, Connected, Disconnecting, InitializingApplication }

/// <summary>PhotonNetwork.connectionStateDetailed: the client's detailed state, as PUN classic names it.</summary>
public enum ClientState
{
    Uninitialized, PeerCreated, Queued, Authenticated, JoinedLobby, DisconnectingFromMasterserver,
    ConnectingToGameserver, ConnectedToGameserver, Joining, Joined, Leaving, DisconnectingFromGameserver,
    ConnectingToMasterserver, QueuedComingFromGameserver, Disconnecting, Disconnected, ConnectedToMaster,
    ConnectingToNameServer, ConnectedToNameServer, DisconnectingFromNameServer, Authenticating
}

public enum LobbyType : byte { Default = 0, SqlLobby = 2, AsyncRandomLobby = 3 }

/// <summary>ServerSettings.HostType.</summary>
public enum HostingOption { NotSet = 0, PhotonCloud = 1, SelfHosted = 2, OfflineMode = 3, BestRegion = 4 }
