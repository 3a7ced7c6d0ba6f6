// Stand-in for Photon PUN classic's RoomOptions and TypedLobby, in-process: the options CreateRoom takes (PUN classic's names, old lower-case ones too); not Photon's code.
using ExitGames.Client.Photon;

public class RoomOptions
{
    public byte MaxPlayers;
    public bool IsVisible = true;
    public bool IsOpen = true;
    public Hashtable CustomRoomProperties;
    public string[] CustomRoomPropertiesForLobby = new string[0];
    public bool CleanupCacheOnLeave = true;

    public byte maxPlayers { get { return MaxPlayers; } set { MaxPlayers = value; } }
    public bool isVisible { get { return IsVisible; } set { IsVisible = value; } }
    public bool isOpen { get { return IsOpen; } set { IsOpen = value; } }
    public Hashtable customRoomProperties { get { return CustomRoomProperties; } set { CustomRoomProperties = value; } }
    public string[] customRoomPropertiesForLobby { get { return CustomRoomPropertiesForLobby; } set { CustomRoomPropertiesForLobby = value; } }
    public bool cleanupCacheOnLeave { get { return CleanupCacheOnLeave; } set { CleanupCacheOnLeave = value; } }
}

/// <summary>A lobby by name and type. The in-process server has one lobby; the value is accepted and not used.</summary>
public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
    public string Name = "";
    public LobbyType Type = LobbyType.Default;

    public TypedLobby() { }
    public TypedLobby(string name, LobbyType type) { Name = name; Type = type; }
    public bool IsDefault { get { return string.IsNullOrEmpty(Name) && Type == LobbyType.Default; } }
}
