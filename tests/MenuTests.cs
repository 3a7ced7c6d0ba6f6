/*
 * Covers the main menu and the option screens reached from it, through scripted commands on a
 * booted host: music and volume setup, which scene each button opens, clearing a level's
 * leftovers, per-cartridge menu details, quitting, and the audio, controls and gameplay screens.
 * Settings are written through the managers, keys are pressed, held or released while run advances
 * simulated time, and the printed show output, component values and saved settings are compared.
 * Get and Gone look objects up by their exact scene name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    static T Get<T>(string name) where T : Component { return HostProgram.Find(name).GetComponent<T>(); }
    static bool Gone(string name) { return !Host.SceneObjects.Any(go => go.name == name); }

    [Fact]
    public void MainMenuMusicOnceAndLevelLeftoversCleared()
    {
        Assert.Contains("music: MainMenuMusic", Do("load MSSceneMainMenu", "run 0.1", "show"));
        // A level's leftovers: kept players (with their crosshairs), a corpse, a shadow, a joystick, the connector.
        Do("set GameManager GameManager.offlineMode true", "call MultiplayerConnector MultiplayerConnector.Connect",
           "set MultiplayerConnector GameObject.name LeftConnector");
        // Each pair makes a new local player, renames it and tags it, so the scene holds a
        // Dead-tagged Corpse, a Shadow-tagged Shade and a VirtualJoystick-tagged Stick.
        foreach (string[] leftover in new[] { new[] { "Corpse", "Dead" }, new[] { "Shade", "Shadow" }, new[] { "Stick", "VirtualJoystick" } })
            Do("call PlayerManager PlayerManager.CreateLocalPlayer None", "set PlayerTopDown(Clone) GameObject.name " + leftover[0],
               "set " + leftover[0] + " GameObject.tag " + leftover[1]);
        // One more player keeps the default clone name; the level load must leave all of them and
        // the renamed connector in place.
        Do("call PlayerManager PlayerManager.CreateLocalPlayer None", "load MSSceneLevelAdventure1_1", "run 0.2");
        Assert.True(PhotonNetwork.inRoom);
        Assert.False(Gone("PlayerTopDown(Clone)") || Gone("Corpse") || Gone("LeftConnector"));

        // Back at the menu, music is not listed again, every leftover including the player
        // crosshair is gone, and the connection is closed.
        string o = Do("load MSSceneMainMenu", "run 0.1", "show");
        Assert.DoesNotContain("music:", o);
        foreach (string name in new[] { "PlayerTopDown(Clone)", "PlayerCrosshair", "Corpse", "Shade", "Stick", "LeftConnector" })
            Assert.True(Gone(name), name);
        Assert.False(PhotonNetwork.connected);
    }

    [Fact]
    public void MainMenuPutsSavedVolumesOnSources()
    {
        // Saved volumes run from 0 to 100 and reach the sources as fractions: 40 becomes 0.4 and
        // 70 becomes 0.7, compared to three decimals.
        Do("set SettingsManager SettingsManager.MusicSourceVolume 40", "set SettingsManager SettingsManager.SoundSourceVolume 70",
           "load MSSceneMainMenu", "run 0.1");
        Assert.Equal(0.4f, Get<AudioSource>("MusicSource").volume, 3);
        Assert.Equal(0.7f, Get<AudioSource>("SoundSource").volume, 3);
    }

    [Theory]
    [InlineData("BtnPlayAdventure", "MSSceneCharacterSelect")]
    [InlineData("BtnPlayBeatYourScore", "MSSceneCharacterSelect")]
    [InlineData("BtnSettings", "MSSceneSettings")]
    [InlineData("BtnOptions", "MSSceneOptions")]
    [InlineData("BtnMod", "MSSceneMod")]
    [InlineData("BtnControls", "MSSceneControls")]
    public void MainMenuButtonLoadsItsScene(string button, string scene)
    {
        string o = Do("load MSSceneMainMenu", "run 0.1", "click " + button, "run 0.1", "show");
        Assert.Contains("scene: " + scene, o);
        Assert.Contains("btnClick", o);
    }

    /// <summary>
    /// A US menu turns USBeatYourScore into USAdventure; with DT the type stays BEBeatYourScore,
    /// and both go to their cartridge's join-online select.
    /// </summary>
    [Theory]
    [InlineData("US", "USBeatYourScore", "USAdventure")]
    [InlineData("DT", "BEBeatYourScore", "BEBeatYourScore")]
    public void JoinOnlineSetsTheCartridgesAdventureType(string cartridge, string before, string after)
    {
        Do("set GameManager GameManager.gameModeCartridge " + cartridge, "set GameManager GameManager.gameModeType " + before,
           "load " + cartridge + "SceneMainMenu", "run 0.1", "click BtnJoinOnline", "run 0.1");
        Assert.Equal(after, GameManager.Instance.gameModeType.ToString());
        Assert.Equal(cartridge + "SceneCharacterSelectJoinOnline", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void UsMenuShowsPersonalBestOnlyForBeatYourScore()
    {
        // Two score increases followed by saving the best give a personal best of 2.
        Do("set GameManager GameManager.gameModeCartridge US", "set GameManager GameManager.gameModeType USBeatYourScore",
           "call PlayerStatistics PlayerStatistics.IncreaseScore", "call PlayerStatistics PlayerStatistics.IncreaseScore",
           "call PlayerStatistics PlayerStatistics.UpdatePersonalBestScore");
        string o = Do("load USSceneMainMenu", "run 0.1", "show");
        // Carriage returns are dropped so the check holds whatever line ending the host prints.
        Assert.Contains("LabelPersonalBest: Personal Best\n", o.Replace("\r", ""));
        Assert.Contains("PersonalBestText: 2", o);
        o = Do("set GameManager GameManager.gameModeType USAdventure", "load USSceneMainMenu", "run 0.1", "show").Replace("\r", "");
        // For USAdventure both the label and the value print empty.
        Assert.Contains("LabelPersonalBest: \n", o);
        Assert.Contains("PersonalBestText: \n", o);
    }

    [Fact]
    public void QuitEndsTheHost()
    {
        // Main reads commands from Console.In and prints to Console.Out, so both are swapped for a
        // script and a buffer, then put back in finally for later tests.
        TextReader input = Console.In;
        TextWriter output = Console.Out;
        StringWriter printed = new StringWriter();
        try
        {
            Console.SetIn(new StringReader("load MSSceneMainMenu\nrun 0.1\nclick BtnQuit\nshow\n"));
            Console.SetOut(printed);
            HostProgram.Main();
        }
        finally { Console.SetIn(input); Console.SetOut(output); }
        Assert.True(Host.QuitRequested);
        // The trailing show must print no scene line, so nothing after BtnQuit reaches the output.
        Assert.DoesNotContain("scene:", printed.ToString());
    }

    [Fact]
    public void PlayMobileLeavesOnePlayerAndBeMenuGlitches()
    {
        // Two players are made before the menu; BtnPlayMobile must leave exactly one and open the
        // BE mobile select.
        Do("call PlayerManager PlayerManager.CreatePlayer null", "call PlayerManager PlayerManager.CreatePlayer null",
           "load MSSceneMainMenu", "run 0.1", "click BtnPlayMobile", "run 0.1");
        Assert.Single(PlayerManager.Instance.players);
        Assert.Equal("BESceneCharacterSelectMobile", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        string o = Do("set GameManager GameManager.gameModeCartridge BE", "load BESceneMainMenu", "run 0.1",
                      "show", "call SceneMainMenuBEAnimator SceneMainMenuBEAnimator.Glitch", "show");
        // The second show ends with the glitch sound, so the BE animator's Glitch call plays it.
        Assert.EndsWith("sounds: glitch", o.Trim());
    }

    [Fact]
    public void AudioShowsSavedVolumesStepsWithKeysAndSavesSlides()
    {
        // Each saved volume appears as a percent label and a slider value, and the first row,
        // music, starts highlighted in yellow.
        string o = Do("set SettingsManager SettingsManager.MusicSourceVolume 80", "set SettingsManager SettingsManager.SoundSourceVolume 50",
                      "set SettingsManager SettingsManager.AmbientSourceVolume 30", "load MSSceneAudio", "run 0.1", "show");
        Assert.Contains("TextLabelMusicVolume: Music Volume: 80%", o);
        Assert.Contains("TextLabelSFXVolume: SFX Volume: 50%", o);
        Assert.Contains("TextLabelAmbienceVolume: Ambience Volume: 30%", o);
        Assert.Equal(30f, Get<Slider>("SliderAmbienceVolume").value);
        Assert.Equal(Color.yellow, Get<Text>("TextLabelMusicVolume").color);

        // S moves focus to the SFX slider with a hover sound and passes the yellow highlight from
        // music to SFX.
        o = Do("press S", "run 0.2", "show");
        Assert.Contains("selected: SliderSFXVolume", o);
        Assert.Contains("btnHover", o);
        Assert.Equal(Color.yellow, Get<Text>("TextLabelSFXVolume").color);
        Assert.Equal(Color.white, Get<Text>("TextLabelMusicVolume").color);

        // Held D: one step at once, the next 0.1 s later; slider and setting move together.
        Assert.Contains("SFX Volume: 51%", Do("hold D", "run 0.05", "show"));
        // By 0.15 s of holding, a second step has come and takes 51 to 52; the release stops it
        // before a third.
        Assert.Contains("SFX Volume: 52%", Do("run 0.1", "release D", "run 0.1", "show"));
        Assert.Equal(52f, Get<Slider>("SliderSFXVolume").value);
        // A single press of A steps back by one, to 51.
        Assert.Contains("SFX Volume: 51%", Do("press A", "run 0.05", "show"));
        Assert.Equal(51f, Get<Slider>("SliderSFXVolume").value);

        // A slide to 42.7 saves 42, so the value is cut rather than rounded to 43, and the music
        // volume is untouched.
        Assert.Contains("SFX Volume: 42%", Do("slide SliderSFXVolume 42.7", "show"));
        Assert.Equal(42, SettingsManager.Instance.SoundSourceVolume);
        Assert.Equal(80, SettingsManager.Instance.MusicSourceVolume);
        Assert.Contains("scene: MSSceneOptions", Do("click BtnBack", "run 0.1", "show"));
        // The saved 42 shows again when the screen is reopened.
        Assert.Contains("SFX Volume: 42%", Do("load MSSceneAudio", "run 0.1", "show"));
    }

    [Fact]
    public void AudioStepStopsAtFullVolume()
    {
        // Holding D for 0.3 s gives several steps, yet the label, slider and setting must all read
        // 100, so stepping stops at the top.
        Do("load MSSceneAudio", "run 0.1", "hold D", "run 0.3", "release D");
        Assert.Equal(100, SettingsManager.Instance.MusicSourceVolume);
        Assert.Contains("Music Volume: 100%", Do("show"));
        Assert.Equal(100f, Get<Slider>("SliderMusicVolume").value);
    }

    [Fact]
    public void ControlsFocusMovesWithinTheListAndBackOpensOptions()
    {
        Assert.Contains("selected: BtnKeyboard", Do("load MSSceneControls", "run 0.1", "show"));
        // S and DownArrow both move focus down, each with a hover sound, from BtnKeyboard past
        // BtnGamepad to BtnBack.
        string o = Do("press S", "run 0.2", "press DownArrow", "run 0.2", "show");
        Assert.Contains("selected: BtnBack", o);
        Assert.Contains("sounds: btnHover, btnHover", o);
        // At the last entry S neither moves focus nor plays a sound; W then moves up to
        // BtnGamepad.
        Assert.Contains("sounds: none", Do("press S", "run 0.2", "show"));
        Assert.Contains("selected: BtnGamepad", Do("press W", "run 0.2", "show"));
        Assert.Contains("scene: MSSceneOptions", Do("hover BtnBack", "click BtnBack", "run 0.1", "show"));
    }

    [Fact]
    public void GameplayDifficultyCyclesByButtonAndKeys()
    {
        // The button cycles Normal, Hard, Easy, then Normal again; D steps the same way and A the
        // other way, Normal to Easy to Hard.
        Assert.Contains("Difficulty: Normal", Do("load MSSceneGameplay", "run 0.1", "show"));
        Assert.Contains("Difficulty: Hard", Do("click BtnDifficultyLevels", "show"));
        Assert.Contains("Difficulty: Easy", Do("click BtnDifficultyLevels", "show"));
        Assert.Contains("Difficulty: Normal", Do("press D", "run 0.05", "show"));
        Assert.Contains("Difficulty: Easy", Do("press A", "run 0.05", "show"));
        Assert.Contains("Difficulty: Hard", Do("press A", "run 0.05", "show"));
        // D on another button only clicks; the setting is what the screen shows when opened again.
        string o = Do("hover BtnDeleteData", "press D", "run 0.05", "load MSSceneGameplay", "run 0.1", "show");
        Assert.Contains("Difficulty: Hard", o);
        Assert.Contains("Delete Data: In 3", o);
    }

    [Fact]
    public void GameplayLightStyleTogglesByButtonAndKeys()
    {
        Assert.Contains("Light Style: ON", Do("load MSSceneGameplay", "run 0.1", "show"));
        Assert.Contains("Light Style: OFF", Do("click BtnLightEffectStyle", "show"));
        // S moves focus onto the light-style row, and A then toggles it just as the button does.
        Assert.Contains("Light Style: ON", Do("press S", "run 0.2", "press A", "run 0.05", "show"));
        Assert.Contains("Light Style: OFF", Do("press D", "run 0.05", "show"));
        // OFF is saved as 0.
        Assert.Equal(0, SettingsManager.Instance.LightEffectStyle);
    }

    [Fact]
    public void DeleteDataCountsDownThenErasesAndOpensMainMenu()
    {
        // Non-default data is saved first so the erase can be seen: music at 10, character 05
        // unlocked and a personal best of 1.
        Do("set SettingsManager SettingsManager.MusicSourceVolume 10", "set PlayerLockedManager PlayerLockedManager.StatusCharacterLocked05 1",
           "call PlayerStatistics PlayerStatistics.IncreaseScore", "call PlayerStatistics PlayerStatistics.UpdatePersonalBestScore");
        // Each click counts down from 3, and the third click erases.
        Assert.Contains("Delete Data: In 2", Do("load MSSceneGameplay", "run 0.1", "click BtnDeleteData", "show"));
        // The count is saved: reopened at 1 it still reads In 1.
        Assert.Contains("Delete Data: In 1", Do("click BtnDeleteData", "load MSSceneGameplay", "run 0.1", "show"));
        Assert.Equal(0, PlayerLockedManager.Instance.StatusCharacterLocked02);
        Assert.Contains("scene: MSSceneMainMenu", Do("click BtnDeleteData", "run 0.1", "show"));
        // The erase restores music to 100, locks character 05 again, clears the best score and
        // sets the countdown back to 3.
        Assert.Equal(100, SettingsManager.Instance.MusicSourceVolume);
        Assert.Equal(0, PlayerLockedManager.Instance.StatusCharacterLocked05);
        Assert.Equal(0, PlayerStatistics.Instance.GetPersonalBestScore());
        Assert.Equal(3, SettingsManager.Instance.DeleteData);
        Assert.Contains("Delete Data: In 3", Do("load MSSceneGameplay", "run 0.1", "show"));
    }
}
