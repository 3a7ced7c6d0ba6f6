// The room list (<C>SceneJoinOnline) as its scene file holds it: status texts, five room rows (name, players, mode, map and
// a BtnJoinGame button each), Back, their focus links, and the SceneJoin that takes the player into the level.
using UnityEngine;

public static partial class Scenes
{
    public static void SceneJoinOnline()
    {
        SceneJoinOnline list = Build.Add<SceneJoinOnline>("SceneJoinOnline");
        list.textUserOnlineAndGamesNumber = Build.Text("TextUserOnlineAndGamesNumber", "", list.gameObject);
        list.textConnectionStatus = Build.Text("TextConnectionStatus", "", list.gameObject);
        list.textGameName = new UnityEngine.UI.Text[5];
        list.textPlayers = new UnityEngine.UI.Text[5];
        list.textGameMode = new UnityEngine.UI.Text[5];
        list.textMap = new UnityEngine.UI.Text[5];
        SceneJoinOnlineUIElement previous = null;
        for (int i = 0; i < 5; i++)
        {
            int index = i;
            GameObject row = Build.Button("BtnJoinGame" + (i + 1), list.gameObject, () => list.BtnJoinGame(index)).gameObject;
            list.textGameName[i] = Build.Text("TextGameName" + (i + 1), "", row);
            list.textPlayers[i] = Build.Text("TextPlayers" + (i + 1), "", row);
            list.textGameMode[i] = Build.Text("TextGameMode" + (i + 1), "", row);
            list.textMap[i] = Build.Text("TextMap" + (i + 1), "", row);
            previous = JoinOnlineLink(row.AddComponent<SceneJoinOnlineUIElement>(), previous);
            if (i == 0) list.focusedBtn = previous;
        }
        JoinOnlineLink(Build.Button("BtnBack", list.gameObject, list.BtnBack).gameObject.AddComponent<SceneJoinOnlineUIElement>(), previous);
        Build.Add<SceneJoin>("SceneJoin");
    }

    static SceneJoinOnlineUIElement JoinOnlineLink(SceneJoinOnlineUIElement element, SceneJoinOnlineUIElement above)
    {
        if (above != null) { above.down = element; element.up = above; }
        return element;
    }
}
