// Stand-in for Photon PUN classic's PhotonNetwork, in-process: offline mode, a connection to the in-process PhotonServer that advances over frames, rooms, callbacks, Instantiate and LoadLevel; not Photon's code.
using System.Collections.Generic;
using System.Reflection;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Timing: offline mode answers at once (OnConnectedToMaster when offlineMode is set; CreateRoom/JoinRoom
/// send OnCreatedRoom and OnJoinedRoom before they return). Online, every server answer comes on a later
/// frame, from the PhotonHandler's Update: ConnectUsingSettings -> next frame ConnectedToMaster -> next frame
/// JoinedLobby (OnJoinedLobby; with autoJoinLobby false, OnConnectedToMaster instead, as PUN does);
/// CreateRoom/JoinRoom -> next frame joined (OnCreatedRoom, OnJoinedRoom) or failed. LeaveRoom, LeaveLobby
/// and Disconnect act at once (then back in the lobby on the next frame after LeaveRoom).
/// RPCs run at once on this client (there are no others).
/// </summary>
public static class PhotonNetwork
{
    public static ServerSettings PhotonServerSettings = ServerSettings.FromEnvironment();
    public static readonly NetworkingPeer networkingPeer = new NetworkingPeer();
    public static bool automaticallySyncScene;
    public static bool autoJoinLobby = true;
    public static bool isMessageQueueRunning = true;
    public static bool InstantiateInRoomOnly = true;
    public static string gameVersion;
    public static PhotonPlayer player = new PhotonPlayer(true, -1, "");

    static bool isOfflineMode;
    static Room offlineRoom;
    static Room currentRoom;
    static ClientState state = ClientState.PeerCreated;
    static bool initialConnect;
    static bool lobby;
    static int lastRoomListVersion = -1;
    static PhotonHandler handler;
    static List<Pending> pending = new List<Pending>();
    class Pending { public int frame; public System.Action action; }
    static List<GameObject> instantiated = new List<GameObject>();
    internal static Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
    internal static HashSet<PhotonView> registeredViews = new HashSet<PhotonView>(System.Collections.Generic.ReferenceEqualityComparer.Instance);
    static int lastSceneViewId;
    static int lastPlayerViewId;
    static bool instantiating;
    static int instantiatingOwner;
    static object[] instantiatingData;

    static PhotonNetwork()
    {
        Host.WorldReset += Reset;
    }

    /// <summary>Back to a fresh start: disconnected, not offline, no rooms on the server (Host.WorldReset).</summary>
    internal static void Reset()
    {
        isOfflineMode = false;
        offlineRoom = null;
        currentRoom = null;
        state = ClientState.PeerCreated;
        initialConnect = false;
        lobby = false;
        lastRoomListVersion = -1;
        if (handler != null) Object.Destroy(handler.gameObject);
        handler = null;
        pending.Clear();
        instantiated.Clear();
        views.Clear();
        registeredViews.Clear();
        lastSceneViewId = 0;
        lastPlayerViewId = 0;
        instantiating = false;
        automaticallySyncScene = false;
        autoJoinLobby = true;
        isMessageQueueRunning = true;
        InstantiateInRoomOnly = true;
        networkingPeer.loadingLevelAndPausedNetwork = false;
        PhotonServerSettings = ServerSettings.FromEnvironment();
        player = new PhotonPlayer(true, -1, "");
        PhotonServer.Reset();
    }

    // ---- state ----

    public static bool offlineMode
    {
        get { return isOfflineMode; }
        set
        {
            if (value == isOfflineMode) return;
            if (value && connected)
            {
                Debug.LogError("PhotonNetwork.offlineMode: disconnect before going offline.");
                return;
            }
            if (state != ClientState.PeerCreated && state != ClientState.Disconnected) Disconnect();
            isOfflineMode = value;
            offlineRoom = null;
            player.ID = -1;
            if (isOfflineMode) SendMonoMessage("OnConnectedToMaster");
        }
    }

    public static bool connected
    {
        get
        {
            if (isOfflineMode) return true;
            return !initialConnect && state != ClientState.PeerCreated && state != ClientState.Disconnected && state != ClientState.Disconnecting;
        }
    }

    public static bool connecting { get { return initialConnect && !isOfflineMode; } }

    public static bool connectedAndReady
    {
        get
        {
            if (!connected) return false;
            if (isOfflineMode) return true;
            return state == ClientState.ConnectedToMaster || state == ClientState.JoinedLobby || state == ClientState.Joined;
        }
    }

    public static ConnectionState connectionState
    {
        get
        {
            if (isOfflineMode) return ConnectionState.Connected;
            switch (state)
            {
                case ClientState.PeerCreated:
                case ClientState.Disconnected: return ConnectionState.Disconnected;
                case ClientState.Disconnecting: return ConnectionState.Disconnecting;
                case ClientState.ConnectingToMasterserver:
                case ClientState.ConnectingToNameServer:
                case ClientState.Authenticating: return ConnectionState.Connecting;
                default: return ConnectionState.Connected;
            }
        }
    }

    public static ClientState connectionStateDetailed
    {
        get
        {
            if (isOfflineMode) return offlineRoom != null ? ClientState.Joined : ClientState.ConnectedToMaster;
            return state;
        }
    }

    public static bool insideLobby { get { return lobby && !isOfflineMode; } }
    public static bool inRoom { get { return connectionStateDetailed == ClientState.Joined; } }
    public static Room room { get { return isOfflineMode ? offlineRoom : currentRoom; } }

    public static bool isMasterClient
    {
        get
        {
            if (isOfflineMode) return true;
            return currentRoom != null && currentRoom.masterClientId == player.ID;
        }
    }

    public static string playerName { get { return player.name; } set { player.name = value; } }
    public static string ServerAddress { get { return networkingPeer.ServerAddress; } }
    public static int countOfPlayers { get { return isOfflineMode || !connected ? 0 : PhotonServer.PlayersOnline; } }
    public static int countOfRooms { get { return isOfflineMode || !connected ? 0 : PhotonServer.Rooms.Count; } }

    public static double time { get { return Time.time; } }

    // ---- connection ----

    /// <summary>"Connects" to the in-process server named by PhotonServerSettings; answers on later frames.</summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (state != ClientState.PeerCreated && state != ClientState.Disconnected)
        {
            Debug.LogWarning("PhotonNetwork.ConnectUsingSettings: already connecting or connected (" + state + ").");
            return false;
        }
        if (PhotonServerSettings.HostType == HostingOption.OfflineMode)
        {
            offlineMode = true;
            return true;
        }
        if (isOfflineMode)
        {
            offlineMode = false;
            Debug.LogWarning("PhotonNetwork.ConnectUsingSettings: offline mode is turned off.");
        }
        PhotonNetwork.gameVersion = gameVersion;
        initialConnect = true;
        state = ClientState.ConnectingToMasterserver;
        Later(ArrivedOnMaster);
        return true;
    }

    static void ArrivedOnMaster()
    {
        initialConnect = false;
        state = ClientState.ConnectedToMaster;
        player.ID = -1;
        if (autoJoinLobby) Later(ArrivedInLobby);
        else SendMonoMessage("OnConnectedToMaster");
    }

    static void ArrivedInLobby()
    {
        if (state != ClientState.ConnectedToMaster) return;
        state = ClientState.JoinedLobby;
        lobby = true;
        lastRoomListVersion = PhotonServer.version;
        SendMonoMessage("OnJoinedLobby");
        SendMonoMessage("OnReceivedRoomListUpdate");
    }

    public static bool JoinLobby()
    {
        if (isOfflineMode || state != ClientState.ConnectedToMaster) return false;
        Later(ArrivedInLobby);
        return true;
    }

    public static bool LeaveLobby()
    {
        if (!connected || !insideLobby) return false;
        lobby = false;
        state = ClientState.ConnectedToMaster;
        SendMonoMessage("OnLeftLobby");
        return true;
    }

    /// <summary>Offline: ends offline mode. Online: leaves the room, disconnected at once (OnDisconnectedFromPhoton).</summary>
    public static void Disconnect()
    {
        pending.Clear();
        if (isOfflineMode)
        {
            isOfflineMode = false;
            offlineRoom = null;
            state = ClientState.Disconnected;
            SendMonoMessage("OnDisconnectedFromPhoton");
            return;
        }
        if (state == ClientState.PeerCreated || state == ClientState.Disconnected) return;
        if (currentRoom != null) LeftRoom();
        lobby = false;
        initialConnect = false;
        state = ClientState.Disconnected;
        SendMonoMessage("OnDisconnectedFromPhoton");
    }

    // ---- rooms ----

    public static bool CreateRoom(string roomName)
    {
        return CreateRoom(roomName, null, null);
    }

    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (isOfflineMode)
        {
            if (offlineRoom != null)
            {
                Debug.LogError("PhotonNetwork.CreateRoom: already in the offline room; leave it first.");
                return false;
            }
            EnterOfflineRoom(roomName, roomOptions);
            return true;
        }
        if (!OnMaster("CreateRoom")) return false;
        if (string.IsNullOrEmpty(roomName)) roomName = System.Guid.NewGuid().ToString();
        ClientState before = state;
        state = ClientState.Joining;
        lobby = false;
        Later(delegate
        {
            if (PhotonServer.FindRoom(roomName) != null)
            {
                Back(before);
                SendMonoMessage("OnPhotonCreateRoomFailed", (object)new object[] { (short)32766, "A room of that name exists." });
                return;
            }
            Room created = PhotonServer.Create(roomName, roomOptions);
            Joined(created, true);
        });
        return true;
    }

    public static bool JoinRoom(string roomName)
    {
        if (isOfflineMode)
        {
            if (offlineRoom != null)
            {
                Debug.LogError("PhotonNetwork.JoinRoom: already in the offline room; leave it first.");
                return false;
            }
            EnterOfflineRoom(roomName, null);
            return true;
        }
        if (!OnMaster("JoinRoom")) return false;
        if (string.IsNullOrEmpty(roomName))
        {
            Debug.LogError("PhotonNetwork.JoinRoom: no room name given.");
            return false;
        }
        ClientState before = state;
        state = ClientState.Joining;
        lobby = false;
        Later(delegate
        {
            Room target = PhotonServer.FindRoom(roomName);
            object[] failure = null;
            if (target == null) failure = new object[] { (short)32758, "No such room" };
            else if (!target.open) failure = new object[] { (short)32764, "Room closed" };
            else if (target.maxPlayers > 0 && target.playerCount >= target.maxPlayers) failure = new object[] { (short)32765, "Room full" };
            if (failure != null)
            {
                Back(before);
                SendMonoMessage("OnPhotonJoinRoomFailed", (object)failure);
                return;
            }
            Joined(target, false);
        });
        return true;
    }

    /// <summary>Offline: OnLeftRoom at once. Online: leaves at once (OnLeftRoom; the objects PhotonNetwork.Instantiate made are destroyed, as PUN cleans up), back in the lobby next frame.</summary>
    public static bool LeaveRoom()
    {
        if (isOfflineMode)
        {
            offlineRoom = null;
            SendMonoMessage("OnLeftRoom");
            return true;
        }
        if (currentRoom == null)
        {
            Debug.LogWarning("PhotonNetwork.LeaveRoom: not in a room (" + connectionStateDetailed + ").");
            return false;
        }
        LeftRoom();
        state = ClientState.ConnectedToMaster;
        if (autoJoinLobby) Later(ArrivedInLobby);
        else Later(delegate { if (state == ClientState.ConnectedToMaster) SendMonoMessage("OnConnectedToMaster"); });
        return true;
    }

    /// <summary>The rooms listed in the lobby (visible rooms; snapshots with the lobby-listed properties). Empty outside the lobby.</summary>
    public static RoomInfo[] GetRoomList()
    {
        if (!insideLobby) return new RoomInfo[0];
        List<RoomInfo> list = new List<RoomInfo>();
        foreach (Room r in PhotonServer.Rooms) if (r.visible) list.Add(new RoomInfo(r));
        return list.ToArray();
    }

    static bool OnMaster(string operation)
    {
        if (state == ClientState.ConnectedToMaster || state == ClientState.JoinedLobby) return true;
        Debug.LogError("PhotonNetwork." + operation + ": not on the master server yet (" + state + "); wait for OnJoinedLobby or OnConnectedToMaster.");
        return false;
    }

    static void Back(ClientState before)
    {
        state = before == ClientState.JoinedLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster;
        lobby = state == ClientState.JoinedLobby;
    }

    static void EnterOfflineRoom(string roomName, RoomOptions options)
    {
        offlineRoom = new Room(roomName, options);
        offlineRoom.offline = true;
        offlineRoom.playerCount = 1;
        offlineRoom.masterClientId = 1;
        player.ID = 1;
        SendMonoMessage("OnCreatedRoom");
        SendMonoMessage("OnJoinedRoom");
    }

    static void Joined(Room target, bool created)
    {
        player.ID = PhotonServer.Enter(target);
        currentRoom = target;
        state = ClientState.Joined;
        if (created) SendMonoMessage("OnCreatedRoom");
        SendMonoMessage("OnJoinedRoom");
    }

    static void LeftRoom()
    {
        Room left = currentRoom;
        currentRoom = null;
        PhotonServer.Leave(left, player.ID);
        player.ID = -1;
        foreach (GameObject go in instantiated) if (go != null) Object.Destroy(go);
        instantiated.Clear();
        SendMonoMessage("OnLeftRoom");
    }

    // ---- scenes and objects ----

    public static void LoadLevel(string levelName)
    {
        if (automaticallySyncScene) networkingPeer.SetLevelInPropsIfSynced(levelName);
        isMessageQueueRunning = false;
        networkingPeer.loadingLevelAndPausedNetwork = true;
        EnsureHandler();
        SceneManager.LoadScene(levelName);
    }

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        return Instantiate(prefabName, position, rotation, group, null);
    }

    /// <summary>Instantiates Resources.Load(prefabName); its PhotonViews belong to this client (isMine).</summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
    {
        if (!connected || (InstantiateInRoomOnly && !inRoom))
        {
            Debug.LogError("PhotonNetwork.Instantiate " + prefabName + ": not in a room (" + connectionStateDetailed + ").");
            return null;
        }
        return InstantiateFor(player.ID, prefabName, position, rotation, data);
    }

    /// <summary>Instantiates a room object owned by the scene: only the master client may (isMine for the master).</summary>
    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
    {
        if (!connected || (InstantiateInRoomOnly && !inRoom))
        {
            Debug.LogError("PhotonNetwork.InstantiateSceneObject " + prefabName + ": not in a room (" + connectionStateDetailed + ").");
            return null;
        }
        if (!isMasterClient)
        {
            Debug.LogError("PhotonNetwork.InstantiateSceneObject " + prefabName + ": only the master client may.");
            return null;
        }
        return InstantiateFor(0, prefabName, position, rotation, data);
    }

    static GameObject InstantiateFor(int ownerId, string prefabName, Vector3 position, Quaternion rotation, object[] data)
    {
        GameObject prefab = Resources.Load(prefabName) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("PhotonNetwork.Instantiate: Resources.Load(\"" + prefabName + "\") found no prefab.");
            return null;
        }
        if (prefab.GetComponent<PhotonView>() == null)
        {
            Debug.LogError("PhotonNetwork.Instantiate " + prefabName + ": the prefab has no PhotonView.");
            return null;
        }
        GameObject go;
        instantiating = true;
        instantiatingOwner = ownerId;
        instantiatingData = data;
        try
        {
            go = (GameObject)Object.Instantiate(prefab, position, rotation);
            foreach (PhotonView view in go.GetComponentsInChildren<PhotonView>()) RegisterView(view);
        }
        finally
        {
            instantiating = false;
            instantiatingData = null;
        }
        if (!isOfflineMode) instantiated.Add(go);
        PhotonMessageInfo info = new PhotonMessageInfo(player, time, go.GetComponent<PhotonView>());
        foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>()) Invoke(behaviour, "OnPhotonInstantiate", info);
        return go;
    }

    /// <summary>Gives a view its ID and owner once: from PhotonNetwork.Instantiate when one is under way, else a scene view.</summary>
    internal static void RegisterView(PhotonView view)
    {
        if (registeredViews.Contains(view)) return;
        registeredViews.Add(view);
        if (instantiating)
        {
            view.ownerId = instantiatingOwner;
            view.instantiationData = instantiatingData;
            lastPlayerViewId = lastPlayerViewId % 999 + 1;
            view.viewID = instantiatingOwner > 0 ? instantiatingOwner * 1000 + lastPlayerViewId : ++lastSceneViewId;
        }
        else
        {
            PhotonView other;
            if (view.viewID == 0 || (views.TryGetValue(view.viewID, out other) && other != null && other != view))
                view.viewID = ++lastSceneViewId;
            view.ownerId = 0;
        }
        views[view.viewID] = view;
    }

    // ---- callbacks and frames ----

    /// <summary>Calls the method on every live MonoBehaviour that has it (any access, through the class hierarchy).</summary>
    internal static void SendMonoMessage(string methodName, params object[] parameters)
    {
        object argument = parameters == null || parameters.Length == 0 ? null : parameters.Length == 1 ? parameters[0] : parameters;
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            if (behaviour != null) Invoke(behaviour, methodName, argument);
    }

    static void Invoke(MonoBehaviour behaviour, string methodName, object argument)
    {
        for (System.Type type = behaviour.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (method.Name != methodName) continue;
                ParameterInfo[] ps = method.GetParameters();
                if (ps.Length > 1 || (ps.Length == 1 && argument != null && !ps[0].ParameterType.IsInstanceOfType(argument))) continue;
                try { method.Invoke(behaviour, ps.Length == 0 ? null : new object[] { argument }); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); } // logged, as Unity's SendMessage does; the others still get it
                return;
            }
        }
    }

    static void Later(System.Action action)
    {
        EnsureHandler();
        pending.Add(new Pending { frame = Time.frameCount, action = action });
    }

    static void EnsureHandler()
    {
        if (handler != null) return;
        GameObject go = new GameObject("PhotonMono");
        Object.DontDestroyOnLoad(go);
        handler = go.AddComponent<PhotonHandler>();
    }

    /// <summary>One step of the connection, from PhotonHandler.Update: runs the answers due from earlier frames.</summary>
    internal static void Tick()
    {
        foreach (Pending entry in pending.FindAll(p => p.frame < Time.frameCount))
            if (pending.Remove(entry)) entry.action(); // else cancelled by Disconnect meanwhile
        if (insideLobby && lastRoomListVersion != PhotonServer.version)
        {
            lastRoomListVersion = PhotonServer.version;
            SendMonoMessage("OnReceivedRoomListUpdate");
        }
    }

    /// <summary>A new scene was loaded: the paused message queue runs again, as PUN does.</summary>
    internal static void SceneLoaded()
    {
        isMessageQueueRunning = true;
        networkingPeer.loadingLevelAndPausedNetwork = false;
    }
}
