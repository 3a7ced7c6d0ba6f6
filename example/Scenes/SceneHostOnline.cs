// The hosting screen (<C>SceneHostOnline) as its scene file holds it: status texts, the two buttons and their focus links, and the SceneJoin that takes the player into the level.
using UnityEngine;

public static partial class Scenes
{
    public static void SceneHostOnline()
    {
        SceneHostOnline host = Build.Add<SceneHostOnline>("SceneHostOnline");
        host.textUserOnlineAndGamesNumber = Build.Text("TextUserOnlineAndGamesNumber", "", host.gameObject);
        host.textConnectionStatus = Build.Text("TextConnectionStatus", "", host.gameObject);
        host.textPlayerName = Build.Text("TextPlayerName", "", host.gameObject);
        host.textGameName = Build.Text("TextGameName", "", host.gameObject);
        SceneHostOnlineUIElement create = Build.Button("BtnCreateGame", host.gameObject, host.BtnCreateGame).gameObject.AddComponent<SceneHostOnlineUIElement>();
        SceneHostOnlineUIElement back = Build.Button("BtnBack", host.gameObject, host.BtnBack).gameObject.AddComponent<SceneHostOnlineUIElement>();
        create.down = back;
        back.up = create;
        host.focusedBtn = create;
        Build.Add<SceneJoin>("SceneJoin");
    }
}
