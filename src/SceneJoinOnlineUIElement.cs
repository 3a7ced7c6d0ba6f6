/*
 * Focusable join-screen button with neighbour links; SceneJoinOnline follows up and down, and
 * BtnHover focuses it.
 */
using UnityEngine;

public class SceneJoinOnlineUIElement : MonoBehaviour
{
    public SceneJoinOnlineUIElement up;
    public SceneJoinOnlineUIElement down;
    public SceneJoinOnlineUIElement left;
    public SceneJoinOnlineUIElement right;

    public void BtnHover()
    {
        GetComponentInParent<SceneJoinOnline>().SetFocusedBtn(this);
    }

    public void BtnClick()
    {
    }
}
