// The gameplay settings scene (<C>SceneGameplay) as its scene file holds it: a button a setting with its label, the back button, focus links.
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void SceneGameplay()
    {
        SceneGameplay gameplay = Build.Add<SceneGameplay>("SceneGameplay");
        // The order here sets the button order, the focus chain from top to bottom, and the
        // indices read after the loop. Back must stay last.
        UnityAction[] clicks = { gameplay.BtnDifficultyLevels, gameplay.BtnLightEffectStyle, gameplay.BtnDeleteData, gameplay.BtnBack };
        Button[] buttons = new Button[clicks.Length];
        SceneGameplayUIElement previous = null;
        for (int i = 0; i < clicks.Length; i++)
        {
            // Each button object is named after its handler's method, so BtnDeleteData builds a
            // button called "BtnDeleteData".
            string name = clicks[i].Method.Name;
            buttons[i] = Build.Button(name, gameplay.gameObject, clicks[i]);
            // Substring(3) drops the "Btn" prefix, so BtnDeleteData gets a label named
            // "TextDeleteData". Back gets no label.
            if (name != "BtnBack") Build.Text("Text" + name.Substring(3), "", buttons[i].gameObject);
            SceneGameplayUIElement element = buttons[i].gameObject.AddComponent<SceneGameplayUIElement>();
            if (previous == null) gameplay.focusedBtn = element;
            else { previous.down = element; element.up = previous; }
            previous = element;
        }
        gameplay.btnDifficultyLevels = buttons[0];
        gameplay.btnLightEffectStyle = buttons[1];
        gameplay.btnDeleteData = buttons[2];
    }
}
