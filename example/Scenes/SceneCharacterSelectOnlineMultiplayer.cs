// The online multiplayer character select (<C>SceneCharacterSelectOnlineMultiplayer) as its scene file holds it:
// the local screen's four slots, grids, previews, tooltips and colours, the please-wait screen and back.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Two parallel arrays are filled below: index s holds the same slot's GameObject in
    /// characterSlot and its component in sceneCharacterSelectOnlineMultiplayerSlot.
    /// </summary>
    public static void SceneCharacterSelectOnlineMultiplayer(string name)
    {
        SceneCharacterSelectOnlineMultiplayer select = Build.Add<SceneCharacterSelectOnlineMultiplayer>("SceneCharacterSelectOnlineMultiplayer");
        select.foregroundPleaseWait = Build.Object("ForegroundPleaseWait");
        Build.Inactive(select.foregroundPleaseWait);
        select.textPercentageLoading = Build.Text("TextPercentageLoading", "", select.foregroundPleaseWait);
        select.characterSlot = new GameObject[4];
        select.sceneCharacterSelectOnlineMultiplayerSlot = new SceneCharacterSelectOnlineMultiplayerSlot[4];
        for (int s = 0; s < 4; s++)
        {
            SceneCharacterSelectOnlineMultiplayerSlot slot = Build.Add<SceneCharacterSelectOnlineMultiplayerSlot>("Slot" + (s + 1), select.gameObject);
            select.characterSlot[s] = slot.gameObject;
            select.sceneCharacterSelectOnlineMultiplayerSlot[s] = slot;
            // numberSlot is zero-based while the object name is one-based, so for s = 0 the object
            // is "Slot1" and numberSlot is 0.
            slot.numberSlot = s;
            slot.sceneCharacterSelectOnlineMultiplayer = select;
            slot.imageFocusedColor = Color.yellow;
            slot.characterColors = SlotColors;
            Text[] tips = SlotParts(slot.gameObject, out slot.imageRealSize, out slot.animatorRealSize, out slot.textCharacterSelected);
            // The returned tooltip texts are read by position: 0 is HP, 1 speed, 2 special attack
            // and 3 reach-to-unlock.
            slot.TextToolTipHP = tips[0]; slot.TextToolTipSpeed = tips[1]; slot.textToolTipSpecialAttack = tips[2]; slot.textToolTipReachToUnlock = tips[3];
            SceneCharacterSelectOnlineMultiplayerSlotUIElement[] e = new SceneCharacterSelectOnlineMultiplayerSlotUIElement[4];
            slot.allButtons = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                e[i] = SlotButton(slot.gameObject, i).AddComponent<SceneCharacterSelectOnlineMultiplayerSlotUIElement>();
                slot.allButtons[i] = e[i].gameObject;
                e[i].index = i;
                // Only the fourth character button (index 3) starts locked.
                e[i].isLocked = i == 3;
                // Row i of CharacterTips holds button i's texts, and its four columns follow the
                // same order as the slot's tooltip fields.
                e[i].toolTipTextHP = CharacterTips[i, 0];
                e[i].toolTipTextSpeed = CharacterTips[i, 1];
                e[i].toolTipTextSpecialAttack = CharacterTips[i, 2];
                e[i].toolTipTextReachToUnlock = CharacterTips[i, 3];
            }
            // The buttons sit as a 2×2 grid, 0 and 1 on top and 2 and 3 below. Left and right
            // chain 0-1-2-3, so pressing right on 1 moves to 2 on the row below. Up and down pair
            // the columns 0-2 and 1-3.
            e[0].right = e[1]; e[1].left = e[0]; e[1].right = e[2]; e[2].left = e[1]; e[2].right = e[3]; e[3].left = e[2];
            e[0].down = e[2]; e[2].up = e[0]; e[1].down = e[3]; e[3].up = e[1];
            // Each slot's focus starts on the first character button.
            slot.focusedBtn = e[0];
        }
        // Back is made once, after all four slots, and is not part of any slot's grid.
        Build.Button("BtnBack", select.gameObject, select.BtnBack);
    }
}
