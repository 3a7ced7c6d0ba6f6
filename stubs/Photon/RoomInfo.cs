// Stand-in for Photon PUN classic's RoomInfo and Room, in-process: a room of the in-process PhotonServer (or the offline room); not Photon's code.
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>A room as listed in the lobby (GetRoomList): a snapshot with only the lobby-listed custom properties.</summary>
public class RoomInfo
{
    protected string nameField;
    protected int playerCountField;
    protected byte maxPlayersField;
    protected bool openField = true;
    protected bool visibleField = true;
    protected Hashtable customPropertiesField = new Hashtable();

    protected RoomInfo() { }

    internal RoomInfo(Room room)
    {
        nameField = room.name;
        playerCountField = room.playerCount;
        maxPlayersField = room.maxPlayers;
        openField = room.open;
        visibleField = room.visible;
        foreach (string key in room.propertiesListedInLobby)
            if (room.customProperties.ContainsKey(key)) customPropertiesField[key] = room.customProperties[key];
    }

    public string name { get { return nameField; } }
    public int playerCount { get { return playerCountField; } }
    /// <summary>0 means no limit.</summary>
    public byte maxPlayers { get { return maxPlayersField; } }
    public Hashtable customProperties { get { return customPropertiesField; } }
    public bool open { get { return openField; } }
    public bool visible { get { return visibleField; } }
    public bool removedFromList { get; internal set; }

    public string Name { get { return nameField; } }
    public int PlayerCount { get { return playerCountField; } }
    public byte MaxPlayers { get { return maxPlayersField; } }
    public Hashtable CustomProperties { get { return customPropertiesField; } }
    public bool IsOpen { get { return openField; } }
    public bool IsVisible { get { return visibleField; } }

    public override string ToString()
    {
        return "Room: '" + nameField + "' " + (visibleField ? "visible" : "hidden") + "," + (openField ? "open" : "closed")
            + " " + playerCountField + "/" + maxPlayersField + " players. customProps: " + customPropertiesField;
    }
}

/// <summary>The room this client is in (PhotonNetwork.room); the in-process server holds the same object.</summary>
public class Room : RoomInfo
{
    internal int masterClientId;
    internal int nextActorId = 1;
    internal bool offline;
    string[] listedInLobby = new string[0];

    internal Room(string roomName, RoomOptions options)
    {
        nameField = roomName;
        if (options != null)
        {
            maxPlayersField = options.MaxPlayers;
            openField = options.IsOpen;
            visibleField = options.IsVisible;
            if (options.CustomRoomPropertiesForLobby != null) listedInLobby = (string[])options.CustomRoomPropertiesForLobby.Clone();
            if (options.CustomRoomProperties != null) Merge(options.CustomRoomProperties);
        }
    }

    public new int playerCount { get { return playerCountField; } internal set { playerCountField = value; } }
    public new int PlayerCount { get { return playerCountField; } }
    public new bool open { get { return openField; } set { openField = value; PhotonServer.Changed(); } }
    public new bool visible { get { return visibleField; } set { visibleField = value; PhotonServer.Changed(); } }
    public new bool IsOpen { get { return open; } set { open = value; } }
    public new bool IsVisible { get { return visible; } set { visible = value; } }
    public string[] propertiesListedInLobby { get { return listedInLobby; } set { listedInLobby = value ?? new string[0]; PhotonServer.Changed(); } }
    public string[] PropertiesListedInLobby { get { return propertiesListedInLobby; } set { propertiesListedInLobby = value; } }

    /// <summary>
    /// Merges the string keys of propertiesToSet into the room's properties at once; a null value removes
    /// the key. Sends OnPhotonCustomRoomPropertiesChanged(Hashtable) to the scripts.
    /// </summary>
    public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
    {
        if (propertiesToSet == null) return;
        if (expectedValues != null)
            foreach (KeyValuePair<object, object> pair in expectedValues)
                if (!object.Equals(customPropertiesField[pair.Key], pair.Value)) return;
        Merge(propertiesToSet);
        PhotonServer.Changed();
        PhotonNetwork.SendMonoMessage("OnPhotonCustomRoomPropertiesChanged", propertiesToSet);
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
