// Stand-in for Photon's server (not PUN API), in-process: holds the rooms that CreateRoom makes and the host opens for other players; not Photon's code.
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// The in-process Photon server. Other players exist here only as counts: OpenRoom makes a room that
/// `players` other players are already in (the first of them is its master client). PhotonNetwork's
/// CreateRoom/JoinRoom/LeaveRoom use the same rooms. Cleared by UnityEngine.Host.ResetWorld.
/// </summary>
public static class PhotonServer
{
    static readonly List<Room> rooms = new List<Room>();

    static PhotonServer()
    {
        UnityEngine.Host.WorldReset += Reset;
    }

    /// <summary>The rooms on the server, in the order they were opened.</summary>
    public static IList<Room> Rooms { get { return rooms.AsReadOnly(); } }

    /// <summary>
    /// Another player opens a room: `players` players are in it (0..maxPlayers), maxPlayers 0 means no limit,
    /// props are its custom properties, propsListedInLobby the keys GetRoomList shows. Returns null when a
    /// room of that name exists.
    /// </summary>
    public static Room OpenRoom(string name, Hashtable props, int players, int maxPlayers, string[] propsListedInLobby)
    {
        if (string.IsNullOrEmpty(name) || FindRoom(name) != null) return null;
        RoomOptions options = new RoomOptions
        {
            MaxPlayers = (byte)System.Math.Max(0, System.Math.Min(255, maxPlayers)),
            CustomRoomProperties = props,
            CustomRoomPropertiesForLobby = propsListedInLobby
        };
        Room room = new Room(name, options);
        room.playerCount = System.Math.Max(0, players);
        room.nextActorId = room.playerCount + 1;
        room.masterClientId = room.playerCount > 0 ? 1 : 0;
        rooms.Add(room);
        return room;
    }

    public static Room FindRoom(string name)
    {
        foreach (Room room in rooms) if (room.name == name) return room;
        return null;
    }

    /// <summary>Players online (PhotonNetwork.countOfPlayers): everyone in the rooms, plus this client when it is online outside a room.</summary>
    public static int PlayersOnline
    {
        get
        {
            int count = 0;
            foreach (Room room in rooms) count += room.playerCount;
            if (PhotonNetwork.connected && !PhotonNetwork.offlineMode && PhotonNetwork.room == null) count++;
            return count;
        }
    }

    internal static void Reset()
    {
        rooms.Clear();
    }

    internal static Room Create(string name, RoomOptions options)
    {
        Room room = new Room(name, options);
        rooms.Add(room);
        return room;
    }

    /// <summary>Adds one player; returns its actor ID.</summary>
    internal static int Enter(Room room)
    {
        int actorId = room.nextActorId++;
        room.playerCount++;
        if (room.masterClientId == 0) room.masterClientId = actorId;
        return actorId;
    }

    internal static void Leave(Room room, int actorId)
    {
        room.playerCount = System.Math.Max(0, room.playerCount - 1);
        if (room.playerCount == 0) rooms.Remove(room);
        else if (room.masterClientId == actorId) room.masterClientId = -1; // another (remote) player becomes master
    }
}
