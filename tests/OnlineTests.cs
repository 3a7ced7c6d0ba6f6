/*
 * Tests the online flow on a booted host against the PhotonServer room table: connecting from the
 * join-online select, the host screen's status and room creation, the room list and joining. The
 * room command seeds server rooms as name, map, player count and maximum, and a map of - gives an
 * empty queue. Checks read the printed screen, the PhotonNetwork state and the server's rooms.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OnlineTests : HostTest
{
    // From the cartridge's join-online select, play connects; the lobby opens the room list.
    static string Connect(string cartridge = "MS")
    {
        return Do("set GameManager GameManager.gameModeCartridge " + cartridge, "load " + cartridge + "SceneCharacterSelectJoinOnline",
            "run 0.1", "click BtnCharacter01", "run 0.1", "show");
    }

    /// <summary>
    /// Counts spawned player instances, whose names start with Player and end with (Clone).
    /// </summary>
    static int Players() { return Host.SceneObjects.Count(go => go.name.StartsWith("Player") && go.name.EndsWith("(Clone)")); }

    [Fact]
    public void PlayOnTheJoinOnlineSelectConnectsAndOpensTheRoomList()
    {
        string o = Do("load MSSceneMainMenu", "run 0.1", "click BtnJoinOnline", "run 0.1", "click BtnCharacter01", "run 0.1", "show");
        Assert.Contains("scene: MSSceneJoinOnline", o);
        Assert.Contains("TextConnectionStatus: Success Connected", o);
        Assert.Contains("TextGameName1: Empty", o);
    }

    [Fact]
    public void JoinOnlineConnectsAfterAnOfflineGame()
    {
        // An offline adventure run comes first; joining online after it must leave offline mode.
        string o = Do("load MSSceneMainMenu", "run 0.1", "click BtnPlayAdventure", "run 0.1", "click BtnCharacter01", "run 0.2", "show");
        Assert.Contains("scene: MSSceneLevelAdventure1_1", o);
        o = Do("load MSSceneMainMenu", "run 0.1", "click BtnJoinOnline", "run 0.1", "click BtnCharacter01", "run 0.1", "show");
        Assert.Contains("scene: MSSceneJoinOnline", o);
        Assert.False(PhotonNetwork.offlineMode);
    }

    [Fact]
    public void HostScreenShowsStatusCountsAndNameAndCannotCreateWhileDisconnected()
    {
        // While disconnected, Create Game stays on the host screen with no click sound and no
        // server room.
        string o = Do("load MSSceneHostOnline", "run 0.1", "click BtnCreateGame", "run 0.1", "show");
        Assert.Contains("TextConnectionStatus: Not connected. Check console output.", o);
        Assert.Contains("TextUserOnlineAndGamesNumber: 0 User(s) online in 0 Game(s).", o);
        // 16 is the length of the prefix TextGameName: G_, so the rest is the generated game
        // number.
        int number = int.Parse(o.Split('\n').First(l => l.StartsWith("TextGameName: G_")).Substring(16).Trim());
        Assert.InRange(number, 1, 9998);
        Assert.Contains("scene: MSSceneHostOnline", o);
        Assert.DoesNotContain("btnClick", o);
        Assert.Empty(PhotonServer.Rooms);

        Connect();
        o = Do("room R1 MSSceneLevelAdventure1_1 2 5", "load MSSceneHostOnline", "run 0.1", "show");
        Assert.Contains("TextConnectionStatus: Success Connected", o);
        // Three users: the seeded room's two players plus this client.
        Assert.Contains("TextUserOnlineAndGamesNumber: 3 User(s) online in 1 Game(s).", o);
    }

    /// <summary>
    /// Rotations are map:mode entries joined by semicolons; FP and TP both use the XT adventure
    /// map.
    /// </summary>
    [Theory]
    [InlineData("MS", "MSAdventure", "MSSceneLevelAdventure1_1:Adventure")]
    [InlineData("US", "USBeatYourScore", "USSceneLevelBeatYourScore1_1:BeatYourScore;USSceneLevelBeatYourScore2_1:BeatYourScore;USSceneLevelBeatYourScore3_1:BeatYourScore")]
    [InlineData("FP", "FPAdventure", "XTSceneLevelAdventure1_1:Adventure")]
    [InlineData("TP", "TPAdventure", "XTSceneLevelAdventure1_1:Adventure")]
    public void CreateGameMakesTheRoomWithTheModesRotationAndEntersItsFirstMap(string cartridge, string type, string queue)
    {
        Connect(cartridge);
        string o = Do("set GameManager GameManager.gameModeType " + type, "load " + cartridge + "SceneHostOnline", "run 0.1", "click BtnCreateGame", "run 0.1", "show");
        // The scene is the first entry's map, the text before its first colon.
        Assert.Contains("scene: " + queue.Substring(0, queue.IndexOf(':')), o);
        Assert.StartsWith("G_", PhotonNetwork.room.name);
        Assert.Equal(queue, PhotonNetwork.room.customProperties[MapQueue.QueueKey]);
        Assert.Equal(5, PhotonNetwork.room.maxPlayers);
        Assert.True(PhotonNetwork.isMasterClient);
        Assert.Equal(1, Players());
        // Only TP spawns the third-person player.
        Assert.Equal(cartridge == "TP" ? "PlayerThirdPersonShooter(Clone)" : "PlayerTopDown(Clone)", GameManager.Instance.currentPlayerGO.name);
    }

    [Fact]
    public void CreateGameWithAnUnlistedModeTypeMakesAnEmptyRotationAndLeaves()
    {
        // DT with DTAdventure gets no rotation, so the created room is left at once and vanishes
        // from the server, and no player is spawned.
        Connect("DT");
        string o = Do("set GameManager GameManager.gameModeType DTAdventure", "load DTSceneHostOnline", "run 0.1", "click BtnCreateGame", "run 0.1", "show");
        Assert.Contains("scene: DTSceneHostOnline", o);
        Assert.Null(PhotonNetwork.room);
        Assert.Empty(PhotonServer.Rooms);
        Assert.Equal(0, Players());
    }

    [Fact]
    public void RoomListShowsTheRoomsAndJoinsOnlyAListedRoomWithSpace()
    {
        Connect();
        string o = Do("room R1 MSSceneLevelAdventure1_1 2 5", "room R2 USSceneLevelBeatYourScore2_1 4 4", "run 0.1", "show");
        // Each row shows the name, players over maximum, the mode taken from the map name and the
        // map's trailing level number.
        Assert.Contains("TextGameName1: R1\nTextPlayers1: 2/5\nTextGameMode1: Adventure\nTextMap1: 1_1", o.Replace("\r", ""));
        Assert.Contains("TextGameName2: R2\nTextPlayers2: 4/4\nTextGameMode2: BeatYourScore\nTextMap2: 2_1", o.Replace("\r", ""));
        foreach (int row in new[] { 3, 4, 5 }) Assert.Contains("TextGameName" + row + ": Empty\nTextPlayers" + row + ": Empty", o.Replace("\r", ""));

        // R2 is full at 4/4 and row 3 is empty, so neither click joins and R2 keeps four players.
        o = Do("click BtnJoinGame2", "run 0.1", "click BtnJoinGame3", "run 0.1", "show");
        Assert.Contains("scene: MSSceneJoinOnline", o);
        Assert.Null(PhotonNetwork.room);
        Assert.Equal(4, PhotonServer.FindRoom("R2").playerCount);

        o = Do("click BtnJoinGame1", "run 0.1", "show");
        Assert.Contains("scene: MSSceneLevelAdventure1_1", o);
        Assert.Equal("R1", PhotonNetwork.room.name);
        // Joining R1 raises its count from 2 to 3 and makes this client a non-master with one
        // spawned player.
        Assert.Equal(3, PhotonServer.FindRoom("R1").playerCount);
        Assert.False(PhotonNetwork.isMasterClient);
        Assert.Equal(1, Players());
    }

    [Fact]
    public void RoomListShowsFiveRoomsAndStripsTheKnownMapPrefixes()
    {
        Connect();
        // There are six rooms but five rows, so R6 is not shown though the count says six. GB, US,
        // XT, FP and MS prefixes are cut to the level number, while the BE map is printed whole.
        string[] maps = { "GBSceneLevelAdventure1_2", "USSceneLevelAdventure2_1", "XTSceneLevelAdventure3_1", "FPSceneLevelAdventure1_3", "BESceneLevelAdventure1_1", "MSSceneLevelAdventure1_1" };
        for (int i = 0; i < maps.Length; i++) Do("room R" + (i + 1) + " " + maps[i] + " 1 5");
        string o = Do("run 0.1", "show");
        Assert.Contains("in 6 Game(s).", o);
        Assert.Contains("TextMap1: 1_2\n", o);
        Assert.Contains("TextMap2: 2_1\n", o);
        Assert.Contains("TextMap3: 3_1\n", o);
        Assert.Contains("TextMap4: 1_3\n", o);
        Assert.Contains("TextMap5: BESceneLevelAdventure1_1\n", o);
        Assert.DoesNotContain("Empty", o);
        Assert.DoesNotContain("R6", o);
    }

    [Fact]
    public void JoiningARoomWithAnEmptyMapQueueLeavesItAndLoadsNothing()
    {
        Connect();
        // Joining a room whose map is - leaves it straight away: no scene change, its count stays
        // 1, no player spawns and the client is back in the lobby.
        string o = Do("room E - 1 5", "run 0.1", "click BtnJoinGame1", "run 0.2", "show");
        Assert.Contains("scene: MSSceneJoinOnline", o);
        Assert.Null(PhotonNetwork.room);
        Assert.Equal(1, PhotonServer.FindRoom("E").playerCount);
        Assert.Equal(0, Players());
        Assert.True(PhotonNetwork.insideLobby);

        // Back returns to the current cartridge's main menu, MS here and BE below.
        o = Do("click BtnBack", "run 0.1", "show");
        Assert.Contains("scene: MSSceneMainMenu", o);
        o = Do("set GameManager GameManager.gameModeCartridge BE", "load BESceneJoinOnline", "run 0.1", "click BtnBack", "run 0.1", "show");
        Assert.Contains("scene: BESceneMainMenu", o);
    }
}
