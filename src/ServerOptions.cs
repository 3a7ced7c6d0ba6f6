using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// The maps a host can put in the rotation, per cartridge and mode, and the room creation that
/// carries the rotation.
/// </summary>
public static class ServerOptions
{
    public static readonly string[] AvailableMapsGameModeAdventureMS = { "MSSceneLevelAdventure1_1" };
    public static readonly string[] AvailableMapsGameModeAdventureGB = { "GBSceneLevelAdventure1_1" };
    public static readonly string[] AvailableMapsGameModeAdventureUS = { "USSceneLevelAdventure1_1" };
    public static readonly string[] AvailableMapsGameModeAdventureXT = { "XTSceneLevelAdventure1_1" };
    public static readonly string[] AvailableMapsGameModeAdventureBE = { "BESceneLevelAdventure1_1" };
    public static readonly string[] AvailableMapsGameModeBeatYourScoreUS = { "USSceneLevelBeatYourScore1_1", "USSceneLevelBeatYourScore2_1", "USSceneLevelBeatYourScore3_1" };
    public static readonly string[] AvailableMapsGameModeBeatYourScoreBE = { "BESceneLevelBeatYourScore1_1", "BESceneLevelBeatYourScore1_2", "BESceneLevelBeatYourScore1_3", "BESceneLevelBeatYourScore1_4", "BESceneLevelBeatYourScore2_1", "BESceneLevelBeatYourScore3_1" };
    public static readonly string[] AvailableMapsGameModeBeatYourScoreBRO = { "BROSceneLevelBeatYourScore1_1", "BROSceneLevelBeatYourScore2_1", "BROSceneLevelBeatYourScore3_1" };

    /// <summary>
    /// The room starts at the first map of the queue. "C0" (its scene name, empty for an empty
    /// queue) and "C1" (its GameMode as int) are listed in the lobby for the room browser.
    /// </summary>
    public static void CreateRoom(string roomName, string mapQueue, int maxPlayers)
    {
        List<MapQueueEntry> queue = MapQueue.StringToList(mapQueue);
        MapQueueEntry firstMap = queue.Count > 0 ? queue[0] : MapQueueEntry.None;

        Hashtable customRoomProperties = new Hashtable();
        customRoomProperties[MapQueue.QueueKey] = mapQueue;
        customRoomProperties[MapQueue.IndexKey] = 0;
        customRoomProperties["C0"] = firstMap.Name ?? string.Empty;
        customRoomProperties["C1"] = (int)firstMap.Mode;

        RoomOptions roomOptions = new RoomOptions();
        roomOptions.maxPlayers = (byte)maxPlayers;
        roomOptions.customRoomProperties = customRoomProperties;
        roomOptions.customRoomPropertiesForLobby = new string[] { "C0", "C1" };
        PhotonNetwork.CreateRoom(roomName, roomOptions, null);
    }
}
