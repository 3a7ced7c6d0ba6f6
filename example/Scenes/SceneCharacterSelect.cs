// The offline character select (<C>SceneCharacterSelect) as its scene file holds it: four character buttons in a
// 2x2 grid, the pillar, the tooltips, the please-wait screen with its loading percentage, and back.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // HP, speed, special and unlock hint of the four characters; the fourth is locked in the scene itself.
    static readonly string[,] CharacterTips =
    {
        { "HP: 3", "SPEED: 5", "SPECIAL: Roll", "Always unlocked" },
        { "HP: 4", "SPEED: 4", "SPECIAL: Shield", "Reach 1000 points to unlock" },
        { "HP: 2", "SPEED: 6", "SPECIAL: Dash", "Finish level 1-1 to unlock" },
        { "HP: 5", "SPEED: 3", "SPECIAL: Slam", "Coming soon" },
    };

    public static void SceneCharacterSelect(string name)
    {
        // The buttons' Starts (their locks) run before the screen's Start reads the first one.
        GameObject root = Build.Object("SceneCharacterSelect");
        SceneCharacterSelect select = null;
        SceneCharacterSelectUIElement[] buttons = CharacterButtons(root, i => select.BtnPlay(i));
        select = root.AddComponent<SceneCharacterSelect>();
        select.startGameImmediately = true;
        select.foregroundPleaseWait = Build.Object("ForegroundPleaseWait");
        Build.Inactive(select.foregroundPleaseWait);
        select.textPercentageLoading = Build.Text("TextPercentageLoading", "", select.foregroundPleaseWait);
        select.focusedBtn = buttons[0];
        select.imageCharacterPillar = Build.Add<Image>("ImageCharacterPillar", root);
        select.imageCharacterPillar.sprite = buttons[0].imagePillarUnlocked;
        select.TextToolTipHP = Build.Text("TextToolTipHP", "", root);
        select.TextToolTipSpeed = Build.Text("TextToolTipSpeed", "", root);
        select.textToolTipSpecialAttack = Build.Text("TextToolTipSpecialAttack", "", root);
        select.textToolTipReachToUnlock = Build.Text("TextToolTipReachToUnlock", "", root);
        Build.Button("BtnBack", root, select.BtnBack);
    }

    /// <summary>
    /// BtnCharacter01-04 under the screen: 01 02 over 03 04, each click playing its own index. 01-03 read their
    /// lock from PlayerLockedManager's StatusCharacterLocked01-03; 04 has no status field and stays locked.
    /// </summary>
    static SceneCharacterSelectUIElement[] CharacterButtons(GameObject parent, System.Action<int> play)
    {
        SceneCharacterSelectUIElement[] e = new SceneCharacterSelectUIElement[4];
        for (int i = 0; i < 4; i++)
        {
            int index = i;
            string n = "0" + (i + 1);
            e[i] = Build.Button("BtnCharacter" + n, parent, () => play(index)).gameObject.AddComponent<SceneCharacterSelectUIElement>();
            e[i].lockStatusName = i < 3 ? "StatusCharacterLocked" + n : string.Empty;
            e[i].isLocked = i == 3;
            e[i].imageUnlocked = Build.Sprite("Character" + n);
            e[i].imageLocked = Build.Sprite("CharacterLocked");
            e[i].imagePillarUnlocked = Build.Sprite("PillarCharacter" + n);
            e[i].imagePillarLocked = Build.Sprite("PillarLocked");
            e[i].GetComponent<Image>().sprite = i == 3 ? e[i].imageLocked : e[i].imageUnlocked;
            e[i].toolTipTextHP = CharacterTips[i, 0];
            e[i].toolTipTextSpeed = CharacterTips[i, 1];
            e[i].toolTipTextSpecialAttack = CharacterTips[i, 2];
            e[i].toolTipTextReachToUnlock = CharacterTips[i, 3];
        }
        e[0].right = e[1]; e[1].left = e[0]; e[2].right = e[3]; e[3].left = e[2];
        e[0].down = e[2]; e[2].up = e[0]; e[1].down = e[3]; e[3].up = e[1];
        return e;
    }
}
