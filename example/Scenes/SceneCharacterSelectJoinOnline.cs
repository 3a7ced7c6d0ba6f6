// The join-online character select (<C>SceneCharacterSelectJoinOnline) as its scene file holds it: the offline
// select's four character buttons, pillar and tooltips, the connection status line, and back.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void SceneCharacterSelectJoinOnline(string name)
    {
        GameObject root = Build.Object("SceneCharacterSelectJoinOnline");
        // The lambda reads select only when a button is clicked, and by then it has been assigned
        // below.
        SceneCharacterSelectJoinOnline select = null;
        // The buttons are made before the screen component, so Activate, which goes in creation
        // order, wakes them first.
        SceneCharacterSelectUIElement[] buttons = CharacterButtons(root, i => select.BtnPlay(i));
        // Each character button carries both the shared select element and the join-online one.
        foreach (SceneCharacterSelectUIElement button in buttons) button.gameObject.AddComponent<SceneCharacterSelectJoinOnlineUIElement>();
        select = root.AddComponent<SceneCharacterSelectJoinOnline>();
        select.focusedBtn = buttons[0];
        select.imageCharacterPillar = Build.Add<Image>("ImageCharacterPillar", root);
        // The pillar starts on the first button's unlocked pillar sprite, matching the initial
        // focus.
        select.imageCharacterPillar.sprite = buttons[0].imagePillarUnlocked;
        select.TextToolTipHP = Build.Text("TextToolTipHP", "", root);
        select.TextToolTipSpeed = Build.Text("TextToolTipSpeed", "", root);
        select.textToolTipSpecialAttack = Build.Text("TextToolTipSpecialAttack", "", root);
        select.textToolTipReachToUnlock = Build.Text("TextToolTipReachToUnlock", "", root);
        // Unlike the offline select, this screen has a connection status line and no please-wait
        // screen.
        select.textConnectionStatus = Build.Text("TextConnectionStatus", "", root);
        Build.Button("BtnBack", root, select.BtnBack);
    }
}
