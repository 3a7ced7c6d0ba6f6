// Stand-in for Photon PUN classic's PhotonNetwork, in-process: offline mode, a connection to the in-process PhotonServer that advances over frames, rooms, callbacks, Instantiate and LoadLevel; not Photon's code.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Timing: offline mode answers at once (CreateRoom/JoinRoom send OnJoinedRoom before they return). Online,
/// every server answer comes on a later frame, from the PhotonHandler's Update: ConnectUsingSettings -> next
/// frame ConnectedToMaster -> next frame JoinedLobby (OnJoinedLobby); CreateRoom/JoinRoom -> next frame joined
/// (OnJoinedRoom) or failed (back on the master or in the lobby). LeaveRoom, LeaveLobby and Disconnect act at
/// once (then back in the lobby on the next frame after LeaveRoom). RPCs run at once on this client (there are no others).
/// </summary>
public static class PhotonNetwork
{
    public static ServerSettings PhotonServerSettings = ServerSettings.FromEnvironment();
    public static readonly NetworkingPeer networkingPeer = new NetworkingPeer();
    public static bool automaticallySyncScene;
    public static bool isMessageQueueRunning = true;
    public static PhotonPlayer player = new PhotonPlayer(-1, "");

    static bool isOfflineMode;
    static Room offlineRoom;
    static Room currentRoom;
    static ClientState state = ClientState.PeerCreated;
    static bool initialConnect;
    static bool lobby;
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
        PhotonServerSettings = ServerSettings.FromEnvironment();
        player = new PhotonPlayer(-1, "");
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
        }
    }

    public static bool connected
    {
        get
        {
            if (isOfflineMode) return true;
            return !initialConnect && state != ClientState.PeerCreated && state != ClientState.Disconnected;
        }
    }

    public static bool connecting { get { return initialConnect && !isOfflineMode; } }

    public static ConnectionState connectionState
    {
        get
        {
            if (isOfflineMode) return ConnectionState.Connected;
            switch (state)
            {
                case ClientState.PeerCreated:
                case ClientState.Disconnected: return ConnectionState.Disconnected;
                case ClientState.ConnectingToMasterserver: return ConnectionState.Connecting;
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

    public static string playerName { get { return player.name; } }
    public static string ServerAddress { get { return networkingPeer.ServerAddress; } }
    public static int countOfPlayers { get { return isOfflineMode || !connected ? 0 : PhotonServer.PlayersOnline; } }
    public static int countOfRooms { get { return isOfflineMode || !connected ? 0 : PhotonServer.Rooms.Count; } }

    // ---- connection ----

    /// <summary>"Connects" to the in-process server named by PhotonServerSettings; answers on later frames.</summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (state != ClientState.PeerCreated && state != ClientState.Disconnected)
        {
            Debug.LogWarning("PhotonNetwork.ConnectUsingSettings: already connecting or connected (" + state + ").");
            return false;
        }
        if (isOfflineMode)
        {
            offlineMode = false;
            Debug.LogWarning("PhotonNetwork.ConnectUsingSettings: offline mode is turned off.");
        }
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
        Later(ArrivedInLobby);
    }

    static void ArrivedInLobby()
    {
        if (state != ClientState.ConnectedToMaster) return;
        state = ClientState.JoinedLobby;
        lobby = true;
        SendMonoMessage("OnJoinedLobby");
    }

    public static bool LeaveLobby()
    {
        if (!connected || !insideLobby) return false;
        lobby = false;
        state = ClientState.ConnectedToMaster;
        return true;
    }

    /// <summary>Offline: ends offline mode. Online: leaves the room, disconnected at once.</summary>
    public static void Disconnect()
    {
        pending.Clear();
        if (isOfflineMode)
        {
            isOfflineMode = false;
            offlineRoom = null;
            state = ClientState.Disconnected;
            return;
        }
        if (state == ClientState.PeerCreated || state == ClientState.Disconnected) return;
        // Disconnecting here sends no message, unlike PUN, which calls OnDisconnectedFromPhoton.
        if (currentRoom != null) LeftRoom();
        lobby = false;
        initialConnect = false;
        state = ClientState.Disconnected;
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
            // Offline, this stub sends only OnJoinedRoom, while PUN also sends OnCreatedRoom
            // before it.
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
            // A failed create here only returns to the master or the lobby and sends no callback,
            // unlike PUN, which sends OnPhotonCreateRoomFailed; a successful one here sends only
            // OnJoinedRoom, while PUN sends OnCreatedRoom first.
            if (PhotonServer.FindRoom(roomName) != null) { Back(before); return; }   // a room of that name exists
            Joined(PhotonServer.Create(roomName, roomOptions));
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
            // A missing or full room here sends no callback, unlike PUN, which sends
            // OnPhotonJoinRoomFailed.
            if (target == null || (target.maxPlayers > 0 && target.playerCount >= target.maxPlayers)) { Back(before); return; }   // no such room, or full
            Joined(target);
        });
        return true;
    }

    /// <summary>Offline: at once. Online: leaves at once (the objects PhotonNetwork.Instantiate made are destroyed, as PUN cleans up), back in the lobby next frame.</summary>
    public static bool LeaveRoom()
    {
        if (isOfflineMode)
        {
            offlineRoom = null;
            return true;
        }
        if (currentRoom == null)
        {
            Debug.LogWarning("PhotonNetwork.LeaveRoom: not in a room (" + connectionStateDetailed + ").");
            return false;
        }
        // No OnLeftRoom message is sent here, unlike PUN, which calls OnLeftRoom after leaving.
        LeftRoom();
        state = ClientState.ConnectedToMaster;
        Later(ArrivedInLobby);
        return true;
    }

    /// <summary>The rooms listed in the lobby (snapshots with the lobby-listed properties). Empty outside the lobby.</summary>
    public static RoomInfo[] GetRoomList()
    {
        if (!insideLobby) return new RoomInfo[0];
        List<RoomInfo> list = new List<RoomInfo>();
        foreach (Room r in PhotonServer.Rooms) list.Add(new RoomInfo(r));
        return list.ToArray();
    }

    static bool OnMaster(string operation)
    {
        if (state == ClientState.ConnectedToMaster || state == ClientState.JoinedLobby) return true;
        Debug.LogError("PhotonNetwork." + operation + ": not on the master server yet (" + state + "); wait for OnJoinedLobby.");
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
        offlineRoom.playerCount = 1;
        offlineRoom.masterClientId = 1;
        player.ID = 1;
        SendMonoMessage("OnJoinedRoom");
    }

    static void Joined(Room target)
    {
        player.ID = PhotonServer.Enter(target);
        currentRoom = target;
        state = ClientState.Joined;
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
    }

    // ---- scenes and objects ----

    public static void LoadLevel(string levelName)
    {
        if (automaticallySyncScene) networkingPeer.SetLevelInPropsIfSynced(levelName);
        // This stub does not pause the message queue or set
        // networkingPeer.loadingLevelAndPausedNetwork while loading, unlike PUN's LoadLevel, which
        // does both when automaticallySyncScene is on.
        SceneManager.LoadScene(levelName);
    }

    /// <summary>Instantiates Resources.Load(prefabName); its PhotonViews belong to this client (isMine).</summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        if (!connected || !inRoom)
        {
            Debug.LogError("PhotonNetwork.Instantiate " + prefabName + ": not in a room (" + connectionStateDetailed + ").");
            return null;
        }
        return InstantiateFor(player.ID, prefabName, position, rotation);
    }

    /// <summary>Instantiates a room object owned by the scene: only the master client may (isMine for the master).</summary>
    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
    {
        if (!connected || !inRoom)
        {
            Debug.LogError("PhotonNetwork.InstantiateSceneObject " + prefabName + ": not in a room (" + connectionStateDetailed + ").");
            return null;
        }
        if (!isMasterClient)
        {
            Debug.LogError("PhotonNetwork.InstantiateSceneObject " + prefabName + ": only the master client may.");
            return null;
        }
        // The data argument is ignored here, unlike PUN, which gives it to the new views as
        // instantiationData.
        return InstantiateFor(0, prefabName, position, rotation);
    }

    static GameObject InstantiateFor(int ownerId, string prefabName, Vector3 position, Quaternion rotation)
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
        try
        {
            go = (GameObject)Object.Instantiate(prefab, position, rotation);
            foreach (PhotonView view in go.GetComponentsInChildren<PhotonView>()) RegisterView(view);
        }
        finally
        {
            instantiating = false;
        }
        if (!isOfflineMode) instantiated.Add(go);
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

    /// <summary>Calls the parameterless method on every live MonoBehaviour that has it (any access, through the class hierarchy).</summary>
    static void SendMonoMessage(string methodName)
    {
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            if (behaviour != null) Invoke(behaviour, methodName);
    }

    static void Invoke(MonoBehaviour behaviour, string methodName)
    {
        for (System.Type type = behaviour.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (method.Name != methodName || method.GetParameters().Length != 0) continue;
                try { method.Invoke(behaviour, null); }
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
    }
}
