// The main menu scene (<C>SceneMainMenu) as its scene file holds it: the menu, its buttons and focus links.
using UnityEngine;
using UnityEngine.Events;

public static partial class Scenes
{
    public static void SceneMainMenu(string name)
    {
        Build.Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
        SceneMainMenu menu = Build.Add<SceneMainMenu>("SceneMainMenu");
        menu.mainMenuMusic = Build.Clip("MainMenuMusic");
        // The order here sets the focus chain from top to bottom, and each button is named after
        // its handler, for example "BtnQuit".
        UnityAction[] clicks = { menu.BtnPlayAdventure, menu.BtnPlayBeatYourScore, menu.BtnJoinOnline, menu.BtnSettings,
            menu.BtnOptions, menu.BtnMod, menu.BtnControls, menu.BtnQuit, menu.BtnPlayMobile };
        SceneMainMenuUIElement previous = null;
        foreach (UnityAction click in clicks)
        {
            SceneMainMenuUIElement element = Build.Button(click.Method.Name, menu.gameObject, click).gameObject.AddComponent<SceneMainMenuUIElement>();
            // The first button, BtnPlayAdventure, takes the starting focus. Each later button
            // links under the one before it, and BtnPlayMobile does not wrap back to the top.
            if (previous == null) menu.focusedBtn = element;
            else { previous.down = element; element.up = previous; }
            previous = element;
        }
        // The personal best texts appear when the scene name starts with "US" or when a
        // GameManager exists whose cartridge is US. The null check lets the menu build with no
        // GameManager present.
        if (name.StartsWith("US") || (GameManager.Instance != null && GameManager.Instance.gameModeCartridge == GameManager.GameModeCartridge.US))
        {
            Build.Text("LabelPersonalBest", "Personal Best", menu.gameObject);
            Build.Text("PersonalBestText", "", menu.gameObject);
        }
        // Only scenes whose name starts with "BE" get the animator object.
        if (name.StartsWith("BE")) Build.Add<SceneMainMenuBEAnimator>("SceneMainMenuBEAnimator");
    }
}
