// Stand-in for Photon PUN classic's RoomOptions and TypedLobby, in-process: the options CreateRoom takes (PUN classic's names, old lower-case ones too); not Photon's code.
using ExitGames.Client.Photon;

public class RoomOptions
{
    public byte MaxPlayers;
    public Hashtable CustomRoomProperties;
    public string[] CustomRoomPropertiesForLobby = new string[0];

    public byte maxPlayers { get { return MaxPlayers; } set { MaxPlayers = value; } }
    public Hashtable customRoomProperties { get { return CustomRoomProperties; } set { CustomRoomProperties = value; } }
    public string[] customRoomPropertiesForLobby { get { return CustomRoomPropertiesForLobby; } set { CustomRoomPropertiesForLobby = value; } }
}

/// <summary>A lobby. The in-process server has one lobby; the scripts pass none.</summary>
public class TypedLobby
{
}
