// The host's UI prefabs: the speech bubble and the Beat Your Score end screens (blank art, a Text naming them).
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static void RegisterUI()
    {
        Host.Prefab("SpeechBubble").AddComponent<Text>();
        foreach (string name in new[] { "BECanvasGameOverPC", "BECanvasGameOverMobile", "BECanvasRoundFinishedPC", "BECanvasRoundFinishedMobile" })
            Host.Prefab(name).AddComponent<Text>().text = name;
    }
}
