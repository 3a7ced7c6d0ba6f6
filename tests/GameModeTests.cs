/*
 * Drives a freshly booted host through text commands to check how game modes end rounds and
 * levels. Play chooses the cartridge from the mode type and enters the level either offline with
 * one local player or online through a room made on the host screen. Tests then shorten the timer
 * or destroy the player, advance simulated time with run, and read the printed scene, the
 * master-client status and the saved counters.
 */
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameModeTests : HostTest
{
    const string Player = "PlayerTopDown(Clone)";

    // Offline: a room of one and the local player, then the level. Online: the host screen's room with the type's rotation,
    // whose first map is the level.
    static string Play(string type, bool online, string level)
    {
        // BRO types keep all three letters and others take two, so BROBeatYourScore gives BRO and
        // MSAdventure gives MS, which also prefixes the host scene name.
        string cartridge = type.StartsWith("BRO") ? "BRO" : type.Substring(0, 2);
        Do("set GameManager GameManager.gameModeCartridge " + cartridge, "set GameManager GameManager.gameModeType " + type);
        if (online)
            return Do("call MultiplayerConnector MultiplayerConnector.Connect", "run 0.1", "load " + cartridge + "SceneHostOnline",
                "run 0.1", "click BtnCreateGame", "run 0.2", "show");
        return Do("set GameManager GameManager.offlineMode true", "call MultiplayerConnector MultiplayerConnector.Connect",
            "call PlayerManager PlayerManager.CreateLocalPlayer None", "load " + level, "run 0.2", "show");
    }

    static int Deaths { get { return PlayerPrefs.GetInt("NumberDeaths"); } }

    [Theory]
    [InlineData(false, false)]
    [InlineData(true, true)]
    public void TimerOutEndsTheRoundOnceASecondLater(bool online, bool mobile)
    {
        Do("set GameManager GameManager.isMobileVersion " + mobile);
        Assert.Contains("scene: BESceneLevelBeatYourScore1_1", Play("BEBeatYourScore", online, "BESceneLevelBeatYourScore1_1"));
        // Both rows expect this client to be master, offline as well as online;
        // OnlyTheMasterClientActs checks that a joined client ends nothing.
        Assert.True(PhotonNetwork.isMasterClient);
        Assert.True(Timer.Instance.currentTotalTimeBeatYourScore < 60f);
        Do("call PlayerStatistics PlayerStatistics.IncreaseScore", "set PickupItemManager PickupItemManager.fasterAttack true",
            "set Timer Timer.currentTotalTimeBeatYourScore 0.5");
        // With 0.5 s left, the timer runs out near 0.5 s, yet no canvas shows at 1.4 s; by 1.6 s
        // the end screen is up, so it comes about a second after time runs out.
        Assert.DoesNotContain("BECanvas", Do("run 1.4", "show"));
        Assert.Contains(mobile ? "BECanvasRoundFinishedMobile" : "BECanvasRoundFinishedPC", Do("run 0.2", "show"));
        Assert.True(Timer.Instance.isPaused);
        Assert.Equal(1, Deaths);
        Assert.Equal(1, PlayerStatistics.Instance.GetPersonalBestScore());
        Assert.InRange(PlayerPrefs.GetFloat("TotalTimePlayed"), 0.6f, 0.8f);
        Assert.False(PickupItemManager.Instance.fasterAttack);

        // A second expiry plus a destroyed player must not end the round again: there is still one
        // canvas and one death.
        Do("call Timer Timer.Reset", "set Timer Timer.currentTotalTimeBeatYourScore 0.1", "destroy " + Player, "run 2");
        Assert.Single(Host.SceneObjects, go => go.name.StartsWith("BECanvas"));
        Assert.Equal(1, Deaths);
    }

    [Fact]
    public void PlayersGoneFirstShowGameOverWithoutADeath()
    {
        Play("BEBeatYourScore", false, "BESceneLevelBeatYourScore1_1");
        // Destroying the player before the timer runs out gives game over instead of round
        // finished, again only after a delay, and counts no death, though play time is still
        // saved.
        Assert.DoesNotContain("BECanvas", Do("destroy " + Player, "set Timer Timer.currentTotalTimeBeatYourScore 0.5", "run 1", "show"));
        string o = Do("run 1.5", "show");
        Assert.Contains("BECanvasGameOverPC", o);
        Assert.DoesNotContain("RoundFinished", o);
        Assert.True(Timer.Instance.isPaused);
        Assert.Equal(0, Deaths);
        Assert.True(PlayerPrefs.GetFloat("TotalTimePlayed") > 0f);
    }

    [Theory]
    [InlineData("USBeatYourScore", "USSceneLevelBeatYourScore1_1")]
    [InlineData("BROBeatYourScore", "BROSceneLevelBeatYourScore1_1")]
    public void UsAndBroShowNoEndScreen(string type, string level)
    {
        Play(type, false, level);
        // US and BRO modes stop the timer and count the death but show no canvas at all.
        Assert.DoesNotContain("Canvas", Do("set Timer Timer.currentTotalTimeBeatYourScore 0.1", "run 1.5", "show"));
        Assert.True(Timer.Instance.isPaused);
        Assert.Equal(1, Deaths);
    }

    [Theory]
    [InlineData("BESceneLevelBeatYourScore1_1")]
    [InlineData("MSSceneLevelAdventure1_1")]
    public void OnlyTheMasterClientActs(string map)
    {
        // The room command lists a server room with one player and four places; joining it through
        // the first row makes this client a non-master.
        Do("room R " + map + " 1 4", "call MultiplayerConnector MultiplayerConnector.Connect", "run 0.1", "click BtnJoinGame1", "run 0.2");
        Assert.False(PhotonNetwork.isMasterClient);
        // Neither the timer running out nor losing the player changes the scene, shows a screen or
        // counts a death within 7 s.
        string o = Do("set Timer Timer.currentTotalTimeBeatYourScore 0.1", "run 1.5", "destroy " + Player, "run 7", "show");
        Assert.Contains("scene: " + map, o);
        Assert.DoesNotContain("Canvas", o);
        Assert.DoesNotContain("LEVEL COMPLETED", o);
        Assert.Equal(0, Deaths);
    }

    [Theory]
    [InlineData("MSAdventure", false, "MSSceneLevelAdventure1_1", "GameModePlatformLeap")]
    [InlineData("MSAdventure", true, "MSSceneLevelAdventure1_1", "GameModePlatformLeap")]
    [InlineData("XTAdventure", false, "XTSceneLevelAdventure1_1", "GameModeUpWell")]
    [InlineData("XTAdventure", true, "XTSceneLevelAdventure1_1", "GameModeUpWell")]
    public void NoPlayerLeftCompletesTheLevelAndSixSecondsLaterLoadsTheNextMap(string type, bool online, string level, string mode)
    {
        Assert.Contains("scene: " + level, Play(type, online, level));
        Assert.Same(HostProgram.Find(mode).GetComponent<GameModeBase>(), GameModeManager.CurrentGameMode);
        Assert.DoesNotContain("LEVEL COMPLETED", Do("run 3", "show"));
        // Three seconds of play alone do not complete the level; removing the last player does
        // within 0.1 s.
        Assert.Contains("TextLevelCompleted: LEVEL COMPLETED", Do("destroy " + Player, "run 0.1", "show"));
        GameObject before = HostProgram.Find(mode);
        // At 5.8 s the level is still loaded; the next map comes only once 6 s have passed in
        // total.
        Do("run 5.8");
        Assert.Equal(level, SceneManager.GetActiveScene().name);
        Do("run 0.2");
        // Offline the room holds no queue: the run ends at the main menu. Online the one-map rotation loads its map again.
        Assert.Equal(online ? level : type.Substring(0, 2) + "SceneMainMenu", SceneManager.GetActiveScene().name);
        // The mode object went with the old scene; Unity's overloaded == reports a destroyed
        // object as null.
        Assert.True(before == null);
        if (online) Assert.Equal(0, PhotonNetwork.room.customProperties[MapQueue.IndexKey]);
    }

    [Theory]
    [InlineData("BEBeatYourScore", "BESceneLevelBeatYourScore1_1", "GameModeBeatYourScore")]
    [InlineData("MSAdventure", "MSSceneLevelAdventure1_1", "GameModePlatformLeap")]
    [InlineData("XTAdventure", "XTSceneLevelAdventure1_1", "GameModeUpWell")]
    public void RoomSettersChangeOnlyKeysTheRoomHolds(string type, string level, string mode)
    {
        Play(type, true, level);
        // BeatYourScore gets only the map and enemy-count setters; the two adventure modes also
        // get the seed and dead-enemy setters.
        bool all = mode != "GameModeBeatYourScore";
        string m = "call " + mode + " " + mode + ".";
        string[] calls = all
            ? new[] { m + "SetMapCreated 3", m + "SetTotalCreatedEnemies 4", m + "SetSeed b", m + "IncreaseTotalDeadEnemies", m + "IncreaseTotalDeadEnemies" }
            : new[] { m + "SetMapCreated 3", m + "SetTotalCreatedEnemies 4" };
        Hashtable props = PhotonNetwork.room.customProperties;
        Assert.DoesNotContain("error", Do(calls));
        // While the room holds none of the four keys, the setters run without error and add none
        // of them.
        foreach (string key in new[] { "MC", "TCE", "MS", "TDE" }) Assert.False(props.ContainsKey(key));

        // Once the keys exist the setters write them: two increments take TDE from 5 to 7 and MS
        // goes from a to b, while for BeatYourScore they stay 5 and a.
        PhotonNetwork.room.SetCustomProperties(new Hashtable { { "MC", 0 }, { "TCE", 0 }, { "MS", "a" }, { "TDE", 5 } });
        Do(calls);
        Assert.Equal(3, props["MC"]);
        Assert.Equal(4, props["TCE"]);
        Assert.Equal(all ? "b" : "a", props["MS"]);
        Assert.Equal(all ? 7 : 5, props["TDE"]);
    }

    [Theory]
    [InlineData("BEBeatYourScore", "BESceneLevelBeatYourScore1_1")]
    [InlineData("MSAdventure", "MSSceneLevelAdventure1_1")]
    [InlineData("XTAdventure", "XTSceneLevelAdventure1_1")]
    public void AModeThatIsNotCurrentDoesNothing(string type, string level)
    {
        Play(type, false, level);
        Do("call GameModeManager GameModeManager.OnDestroy");
        float left = Timer.Instance.currentTotalTimeBeatYourScore;
        string o = Do("destroy " + Player, "run 7", "show");
        Assert.Contains("scene: " + level, o);
        Assert.DoesNotContain("Canvas", o);
        Assert.DoesNotContain("LEVEL COMPLETED", o);
        // The timer does not even tick: the remaining time equals the value read before the 7 s
        // run.
        Assert.Equal(left, Timer.Instance.currentTotalTimeBeatYourScore);
    }
}
