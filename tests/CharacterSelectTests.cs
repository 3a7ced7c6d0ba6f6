/*
 * xUnit tests for the character select scenes of the MS, US, GB and BE cartridges, driven through
 * HostTest's Do commands (load, run, press, stick, hover, click, show). Each test checks the
 * output text, the sprites and colours of named images, the animator triggers, the active scene
 * and the GameManager and PlayerManager state. TwoPlayers sets up two local players, the keyboard
 * and a pad, before loading a multiplayer select scene, so each player drives its own slot. The
 * tests cover single select with locked characters, focus movement, which scene Play loads, the BE
 * loading percentage, joining online, and the local, mobile and online slot screens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CharacterSelectTests : HostTest
{
    static T Get<T>(string name) where T : Component { return HostProgram.Find(name).GetComponent<T>(); }
    static string Scene() { return SceneManager.GetActiveScene().name; }
    static PlayerManagerPlayer Player(int i) { return PlayerManager.Instance.players[i]; }
    /// <summary>
    /// The slot's ImageRealSize animator triggers joined by commas in the order they were set, for
    /// example "Character02,Character03".
    /// </summary>
    static string Triggers(string slot) { return string.Join(",", Get<Animator>(slot + "ImageRealSize").triggers); }

    // Two local players: the keyboard and the host's pad (stick, JoystickButton0 Enter, 1 Back, 7 Start).
    static void TwoPlayers(string scene)
    {
        // The first CreatePlayer gets the keyboard and the second the pad, so Player(0) drives
        // Slot1 and Player(1) drives Slot2.
        Do("call PlayerManager PlayerManager.CreatePlayer null", "call PlayerManager PlayerManager.CreatePlayer pad",
           "set GameManager GameManager.gameModeCartridge US", "set GameManager GameManager.gameModeType USAdventure", "load " + scene, "run 0.2");
    }

    [Fact]
    public void OfflineSelectLocksByStatusAndPlaysUnlockedOffline()
    {
        // Setting StatusCharacterLocked02 to 1 shows character 02 as locked.
        string o = Do("set PlayerLockedManager PlayerLockedManager.StatusCharacterLocked02 1", "load MSSceneCharacterSelect", "run 0.2",
                      "hover BtnCharacter02", "click BtnCharacter02", "run 0.1", "show");
        // A locked character's stats show as ??? together with the unlock condition.
        foreach (string s in new[] { "HP: ???", "SPEED: ???", "SPECIAL: ???", "TextToolTipReachToUnlock: Reach 1000 points to unlock" })
            Assert.Contains(s, o);
        // The click on the locked button plays only the click sound, with no enemyLaugh, so it
        // does not start the game.
        Assert.EndsWith("sounds: btnHover, btnClick", o.Trim());
        Assert.Equal("CharacterLocked", Get<Image>("BtnCharacter02").sprite.name);
        Assert.Equal("PillarLocked", Get<Image>("ImageCharacterPillar").sprite.name);

        o = Do("hover BtnCharacter03", "show");
        Assert.Contains("TextToolTipSpecialAttack: SPECIAL: Dash", o);
        Assert.Equal("PillarCharacter03", Get<Image>("ImageCharacterPillar").sprite.name);
        // Clicking an unlocked character plays enemyLaugh and loads the first adventure level
        // offline and in a room.
        Assert.Contains("enemyLaugh", Do("click BtnCharacter03", "run 0.1", "show"));
        Assert.Equal("MSSceneLevelAdventure1_1", Scene());
        Assert.True(PhotonNetwork.offlineMode && PhotonNetwork.inRoom);
        // Button 03 maps to characterType 2: the type is one less than the button number.
        Assert.Equal(2, GameManager.Instance.characterType);
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        // Exactly one Player-tagged object exists, and it is the GameManager's current player.
        Assert.Same(GameObject.FindGameObjectWithTag("Player"), GameManager.Instance.currentPlayerGO);
    }

    [Fact]
    public void FocusMovesFourWaysAtMostOncePerTenthAndBackLeaves()
    {
        // D and S arrive in the same frame, and the second S comes 0.016 s later. Only the first
        // move counts, so the focus ends on 02.
        Do("load MSSceneCharacterSelect", "run 0.2", "press D", "press S", "run 0.016", "press S", "run 0.016");
        Assert.Contains("selected: BtnCharacter02", Do("show"));
        // The buttons form a grid with 01 and 02 above 03 and 04. From 02, down reaches 04, left
        // reaches 03, and up reaches 01.
        Assert.Contains("selected: BtnCharacter04", Do("run 0.2", "stick 0 -1", "run 0.1", "show"));
        Assert.Contains("selected: BtnCharacter03", Do("stick 0 0", "run 0.2", "stick -1 0", "run 0.1", "show"));
        Assert.Contains("selected: BtnCharacter01", Do("stick 0 0", "run 0.2", "press UpArrow", "run 0.1", "show"));
        Assert.Contains("scene: MSSceneMainMenu", Do("click BtnBack", "run 0.1", "show"));
    }

    [Theory]
    [InlineData("MS", "MSAdventure", true, "MSSceneLevelAdventure1_1")]
    [InlineData("US", "USBeatYourScore", true, "USSceneLevelBeatYourScore[123]_1")]
    [InlineData("GB", "GBAdventure", false, "GBScenePlayOfflineOrHost")]
    public void PlayLoadsTheModesFirstLevelOrPlayOfflineOrHost(string cartridge, string mode, bool immediately, string scene)
    {
        Do("set GameManager GameManager.gameModeCartridge " + cartridge, "set GameManager GameManager.gameModeType " + mode,
           "load " + cartridge + "SceneCharacterSelect", "run 0.2",
           "set SceneCharacterSelect SceneCharacterSelect.startGameImmediately " + immediately, "click BtnCharacter01", "run 0.1");
        Assert.Matches("^" + scene + "$", Scene());
        // A player object exists only when the game starts immediately. GB with false goes to the
        // play offline or host scene with no player.
        Assert.Equal(immediately, GameManager.Instance.currentPlayerGO != null);
    }

    [Fact]
    public void BeatYourScoreBeShowsLoadingPercentageThenItsLevel()
    {
        string o = Do("set GameManager GameManager.gameModeCartridge BE", "set GameManager GameManager.gameModeType BEBeatYourScore",
                      "load BESceneCharacterSelect", "run 0.2", "click BtnCharacter01");
        // The show output of five single frames is collected so that the order of the loading
        // percentages can be checked.
        for (int i = 0; i < 5; i++) o += Do("run 0.016", "show");
        // The trailing newline makes the match an exact 0% line.
        Assert.Contains("TextPercentageLoading: 0%\n", o);
        Assert.True(o.IndexOf("TextPercentageLoading: 33%") < o.IndexOf("TextPercentageLoading: 67%"));
        Assert.True(o.IndexOf("TextPercentageLoading: 67%") < o.IndexOf("TextPercentageLoading: 100%"));
        Assert.DoesNotContain("enemyLaugh", o);
        Assert.Equal("BESceneLevelBeatYourScore1_1", Scene());
        Assert.NotNull(GameManager.Instance.currentPlayerGO);
    }

    [Fact]
    public void JoinOnlineHidesTipsStoresChoiceAndShowsConnectionState()
    {
        string o = Do("set SettingsManager SettingsManager.ShowCharacterSelectText 0", "load MSSceneCharacterSelectJoinOnline", "run 0.2", "show");
        // With ShowCharacterSelectText at 0 the HP tip is missing, and the connection status
        // starts empty.
        Assert.DoesNotContain("HP: 3", o);
        Assert.Contains("TextConnectionStatus: \n", o);
        o = Do("click BtnCharacter02", "run 0.016", "show");
        Assert.Contains("TextConnectionStatus: ConnectingToMasterserver", o);
        // Button 02 stores characterType 1, marks the player action as bound and starts an online
        // connection rather than offline mode.
        Assert.Equal(1, GameManager.Instance.characterType);
        Assert.True(GameManager.Instance.wasBindedPlayerAction);
        Assert.False(PhotonNetwork.offlineMode);
    }

    [Fact]
    public void JoinOnlineShowsTipsByDefaultAndBackLoadsTheCartridgesMenu()
    {
        string o = Do("set GameManager GameManager.gameModeCartridge GB", "load GBSceneCharacterSelectJoinOnline", "run 0.2", "show");
        Assert.Contains("TextToolTipHP: HP: 3", o);
        // Back goes to the menu of the GB cartridge that was set, not the MS one.
        Assert.Contains("scene: GBSceneMainMenu", Do("click BtnBack", "run 0.1", "show"));
    }

    [Fact]
    public void LocalSlotsFollowEachPlayerAndAllConfirmedLoadsOnce()
    {
        TwoPlayers("USSceneCharacterSelectLocalMultiplayer");
        string o = Do("show");
        Assert.Contains("Slot2TextToolTipHP: HP: 3", o);
        // With two players only Slot1 and Slot2 are shown.
        Assert.DoesNotContain("Slot3", o);
        // Keyboard: right, then down (02 has a neighbour below) wraps the colour back to the last, blue.
        Do("press RightArrow", "run 0.2", "press DownArrow", "run 0.2");
        // Pad: right twice, then up (03 has a neighbour above): red.
        Do("stick 1 0", "run 0.2", "stick 0 0", "run 0.2", "stick 1 0", "run 0.2", "stick 0 1", "run 0.2", "stick 0 0", "run 0.2");
        // Slot1 records one character move; its down press changed only the colour.
        Assert.Equal("Character02", Triggers("Slot1"));
        // Slot2 records two character moves; its up press changed only the colour.
        Assert.Equal("Character02,Character03", Triggers("Slot2"));
        Do("press Return", "run 0.2");
        // Enter confirms player 0 as character 1 (button 02) in blue, and READY is shown.
        Assert.Equal("character 1 " + Color.blue, Player(0).ToString());
        Assert.Contains("Slot1TextCharacterSelected: READY", Do("show"));
        // Escape after confirming takes the confirmation back, and the READY text goes away.
        Assert.DoesNotContain("Slot1TextCharacterSelected", Do("press Escape", "run 0.2", "show"));
        Do("press JoystickButton0", "run 0.2");
        Assert.Equal("character 2 " + Color.red, Player(1).ToString());
        // The pad player's confirmation alone does not load, because player 0 is no longer
        // confirmed.
        Assert.Equal("USSceneCharacterSelectLocalMultiplayer", Scene());
        Do("press Return", "run 0.5");
        Assert.Equal("USSceneLevelAdventure1_1", Scene());
        // When every player is confirmed the level loads, and it holds a single Player-tagged
        // object.
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
    }

    [Fact]
    public void MobileButtonsDriveSlotOneAndPlayHidesThem()
    {
        Do("set GameManager GameManager.isMobileVersion true");
        TwoPlayers("BESceneCharacterSelectMobile");
        Do("click BtnRight", "press RightArrow", "run 0.2", "click BtnDown", "click BtnLeft", "click BtnUp");
        // The RightArrow press in the same frame as BtnRight added no move: only BtnRight's move
        // to 02 and BtnLeft's move to 01 are recorded.
        Assert.Equal("Character02,Character01", Triggers("Slot1"));
        Assert.Equal(Color.blue, Get<Image>("Slot1ImageRealSize").color);
        Do("click BtnPlay");
        Assert.Equal("character 0 " + Color.blue, Player(0).ToString());
        // Play confirms slot one as character 0 in blue and hides the arrow and Play buttons.
        Assert.False(HostProgram.Find("BtnLeft").activeSelf || HostProgram.Find("BtnPlay").activeSelf);
    }

    [Fact]
    public void OnlineSlotsLockedOnlyClicksColourWrapsAndAllConfirmedLoads()
    {
        TwoPlayers("USSceneCharacterSelectOnlineMultiplayer");
        Do("stick -1 0", "run 0.1");
        // The pad steps right three times, with neutral frames in between so each step counts, and
        // lands on a locked character.
        for (int i = 0; i < 3; i++) Do("stick 0 0", "run 0.1", "stick 1 0", "run 0.1");
        string o = Do("press JoystickButton0", "run 0.1", "show");
        Assert.Contains("Slot2TextToolTipReachToUnlock: Coming soon", o);
        Assert.EndsWith("CharacterLocked", Triggers("Slot2"));
        Assert.Equal(Color.grey, Get<Image>("Slot2ImageRealSize").color);
        // Confirming a locked character shows Coming soon, sets the CharacterLocked trigger, tints
        // the image grey and does not confirm.
        Assert.DoesNotContain("Slot2TextCharacterSelected", o);
        Do("press D", "run 0.1", "press D", "run 0.1");
        for (int i = 0; i < 4; i++) Do("press W", "run 0.1");
        Do("press Space", "run 0.1");
        // The keyboard player confirms character 2, with the colour it reached by stepping up four
        // times (white).
        Assert.Equal("character 2 " + Color.white, Player(0).ToString());
        // The pad moves back off the locked character and confirms with Start (JoystickButton7),
        // which also loads the level once both players are confirmed.
        Do("stick 0 0", "run 0.1", "stick -1 0", "run 0.1", "press JoystickButton7", "run 0.3");
        Assert.Equal(2, Player(1).characterType);
        Assert.Equal("USSceneLevelAdventure1_1", Scene());
    }

    [Theory]
    [InlineData("USSceneCharacterSelectLocalMultiplayer", "Escape")]
    [InlineData("USSceneCharacterSelectOnlineMultiplayer", "JoystickButton1")]
    public void BackBeforeConfirmingLoadsTheMainMenu(string scene, string back)
    {
        TwoPlayers(scene);
        // Back (Escape for the keyboard, JoystickButton1 for the pad) before anyone confirms
        // leaves for the cartridge's main menu.
        Assert.Contains("scene: USSceneMainMenu", Do("press " + back, "run 0.1", "show"));
    }

    [Theory, InlineData("USSceneCharacterSelectLocalMultiplayer"), InlineData("USSceneCharacterSelectOnlineMultiplayer")]
    public void HoverTakesTheFocusTintWithItAndKeepsEachButtonsOwnColour(string scene)
    {
        TwoPlayers(scene);
        Do("hover Slot1Character02", "hover Slot1Character02", "press RightArrow", "run 0.2");
        // Hovering 02 moved the focus there, so RightArrow moves it on to 03. The focus tint
        // (yellow) goes with it, and 01 and 02 show grey.
        Assert.Equal(Color.grey, Get<Image>("Slot1Character01").color);
        Assert.Equal(Color.grey, Get<Image>("Slot1Character02").color);
        Assert.Equal(Color.yellow, Get<Image>("Slot1Character03").color);
    }
}
