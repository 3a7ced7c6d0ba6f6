// The controls scene (<C>SceneControls) as its scene file holds it: the keyboard and gamepad pages' buttons, the back button, focus links.
public static partial class Scenes
{
    public static void SceneControls()
    {
        SceneControls controls = Build.Add<SceneControls>("SceneControls");
        SceneControlsUIElement previous = null;
        foreach (string name in new[] { "BtnKeyboard", "BtnGamepad", "BtnBack" })
        {
            SceneControlsUIElement element = Build.Button(name, controls.gameObject, name == "BtnBack" ? controls.BtnBack : null)
                .gameObject.AddComponent<SceneControlsUIElement>();
            if (previous == null) controls.focusedBtn = element;
            else { previous.down = element; element.up = previous; }
            previous = element;
        }
    }
}
