/*
 * Checks main-menu input on a freshly booted host: keys move the focus with a hover sound, and a
 * click, Return or the pad's first button activates a button with a click sound.
 */
using Xunit;

public class MainMenuTests : HostTest
{
    [Fact]
    public void FocusMovesDownAndSettingsOpens()
    {
        string o = Do("load MSSceneMainMenu", "run 0.2", "show");
        Assert.Contains("selected: BtnPlayAdventure", o);
        Assert.Contains("music: MainMenuMusic", o);
        o = Do("press S", "run 0.2", "show");
        Assert.Contains("selected: BtnPlayBeatYourScore", o);
        Assert.Contains("btnHover", o);
        o = Do("click BtnSettings", "run 0.1", "show");
        Assert.Contains("scene: MSSceneSettings", o);
        Assert.Contains("btnClick", o);
    }

    [Fact]
    public void ReturnOrPadAClicksTheFocusedButtonOnly()
    {
        string o = Do("load MSSceneMainMenu", "run 0.2", "press JoystickButton0", "run 0.1", "show");
        Assert.Contains("scene: MSSceneCharacterSelect", o);
        Assert.Contains("btnClick", o);
        // After S and a hover on BtnSettings, Return opens Settings rather than the play screen.
        o = Do("load MSSceneMainMenu", "run 0.2", "press S", "run 0.2", "hover BtnSettings", "press Return", "run 0.1", "show");
        Assert.Contains("scene: MSSceneSettings", o);
    }
}
