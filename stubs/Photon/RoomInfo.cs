// Stand-in for Photon PUN classic's RoomInfo and Room, in-process: a room of the in-process PhotonServer (or the offline room); not Photon's code.
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>A room as listed in the lobby (GetRoomList): a snapshot with only the lobby-listed custom properties.</summary>
public class RoomInfo
{
    protected string nameField;
    protected int playerCountField;
    protected byte maxPlayersField;
    protected Hashtable customPropertiesField = new Hashtable();

    protected RoomInfo() { }

    internal RoomInfo(Room room)
    {
        nameField = room.name;
        playerCountField = room.playerCount;
        maxPlayersField = room.maxPlayers;
        foreach (string key in room.listedInLobby)
            if (room.customProperties.ContainsKey(key)) customPropertiesField[key] = room.customProperties[key];
    }

    public string name { get { return nameField; } }
    public int playerCount { get { return playerCountField; } }
    /// <summary>0 means no limit.</summary>
    public byte maxPlayers { get { return maxPlayersField; } }
    public Hashtable customProperties { get { return customPropertiesField; } }
}

/// <summary>The room this client is in (PhotonNetwork.room); the in-process server holds the same object.</summary>
public class Room : RoomInfo
{
    internal int masterClientId;
    internal int nextActorId = 1;
    internal readonly string[] listedInLobby = new string[0];

    internal Room(string roomName, RoomOptions options)
    {
        nameField = roomName;
        if (options != null)
        {
            maxPlayersField = options.MaxPlayers;
            if (options.CustomRoomPropertiesForLobby != null) listedInLobby = (string[])options.CustomRoomPropertiesForLobby.Clone();
            if (options.CustomRoomProperties != null) Merge(options.CustomRoomProperties);
        }
    }

    public new int playerCount { get { return playerCountField; } internal set { playerCountField = value; } }

    /// <summary>Merges the string keys of propertiesToSet into the room's properties at once; a null value removes the key.</summary>
    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        if (propertiesToSet == null) return;
        Merge(propertiesToSet);
    }

    void Merge(Hashtable props)
    {
        foreach (KeyValuePair<object, object> pair in props)
        {
            if (!(pair.Key is string)) continue;
            if (pair.Value == null) customPropertiesField.Remove(pair.Key);
            else customPropertiesField[pair.Key] = pair.Value;
        }
    }
}
