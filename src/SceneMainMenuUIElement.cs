/*
 * Focusable main-menu button with neighbour links; SceneMainMenu follows up and down, and BtnHover
 * makes it the focused button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneMainMenuUIElement : MonoBehaviour
{
    public SceneMainMenuUIElement up;
    public SceneMainMenuUIElement down;
    public SceneMainMenuUIElement left;
    public SceneMainMenuUIElement right;

    public void BtnHover()
    {
        GetComponentInParent<SceneMainMenu>().SetFocusedBtn(this);
    }

    public void BtnClick()
    {
    }
}
