/*
 * Focusable host-screen button with neighbour links; SceneHostOnline follows up and down, and
 * BtnHover focuses this button.
 */
using UnityEngine;

public class SceneHostOnlineUIElement : MonoBehaviour
{
    public SceneHostOnlineUIElement up;
    public SceneHostOnlineUIElement down;
    public SceneHostOnlineUIElement left;
    public SceneHostOnlineUIElement right;

    public void BtnHover()
    {
        GetComponentInParent<SceneHostOnline>().SetFocusedBtn(this);
    }

    public void BtnClick()
    {
    }
}
