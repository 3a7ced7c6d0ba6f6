// The local multiplayer character select (<C>SceneCharacterSelectLocalMultiplayer) as its scene file holds it:
// four slots (Slot1-Slot4), each with its own character grid, preview, tooltips and colours; the please-wait
// screen; the mobile buttons (they drive slot 1) and back.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly Color[] SlotColors = { Color.white, Color.red, Color.green, Color.blue };

    public static void SceneCharacterSelectLocalMultiplayer(string name)
    {
        SceneCharacterSelectLocalMultiplayer select = Build.Add<SceneCharacterSelectLocalMultiplayer>("SceneCharacterSelectLocalMultiplayer");
        select.foregroundPleaseWait = Build.Object("ForegroundPleaseWait");
        Build.Inactive(select.foregroundPleaseWait);
        select.textPercentageLoading = Build.Text("TextPercentageLoading", "", select.foregroundPleaseWait);
        select.characterSlot = new GameObject[4];
        select.sceneCharacterSelectLocalMultiplayerSlot = new SceneCharacterSelectLocalMultiplayerSlot[4];
        for (int s = 0; s < 4; s++)
        {
            SceneCharacterSelectLocalMultiplayerSlot slot = Build.Add<SceneCharacterSelectLocalMultiplayerSlot>("Slot" + (s + 1), select.gameObject);
            select.characterSlot[s] = slot.gameObject;
            select.sceneCharacterSelectLocalMultiplayerSlot[s] = slot;
            slot.numberSlot = s;
            slot.sceneCharacterSelectLocalMultiplayer = select;
            slot.imageFocusedColor = Color.yellow;
            slot.characterColors = SlotColors;
            Text[] tips = SlotParts(slot.gameObject, out slot.imageRealSize, out slot.animatorRealSize, out slot.textCharacterSelected);
            slot.TextToolTipHP = tips[0]; slot.TextToolTipSpeed = tips[1]; slot.textToolTipSpecialAttack = tips[2]; slot.textToolTipReachToUnlock = tips[3];
            SceneCharacterSelectLocalMultiplayerSlotUIElement[] e = new SceneCharacterSelectLocalMultiplayerSlotUIElement[4];
            slot.allButtons = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                e[i] = SlotButton(slot.gameObject, i).AddComponent<SceneCharacterSelectLocalMultiplayerSlotUIElement>();
                slot.allButtons[i] = e[i].gameObject;
                e[i].index = i;
                e[i].isLocked = i == 3;
                e[i].toolTipTextHP = CharacterTips[i, 0];
                e[i].toolTipTextSpeed = CharacterTips[i, 1];
                e[i].toolTipTextSpecialAttack = CharacterTips[i, 2];
                e[i].toolTipTextReachToUnlock = CharacterTips[i, 3];
            }
            // 01 02 over 03 04; Left/Right go in reading order, Up/Down link the rows.
            e[0].right = e[1]; e[1].left = e[0]; e[1].right = e[2]; e[2].left = e[1]; e[2].right = e[3]; e[3].left = e[2];
            e[0].down = e[2]; e[2].up = e[0]; e[1].down = e[3]; e[3].up = e[1];
            slot.focusedBtn = e[0];
        }
        SceneCharacterSelectLocalMultiplayerSlot first = select.sceneCharacterSelectLocalMultiplayerSlot[0];
        select.btnMobiles = new[] { Build.Button("BtnLeft", select.gameObject, first.BtnLeft).gameObject,
            Build.Button("BtnRight", select.gameObject, first.BtnRight).gameObject, Build.Button("BtnUp", select.gameObject, first.BtnUp).gameObject,
            Build.Button("BtnDown", select.gameObject, first.BtnDown).gameObject, Build.Button("BtnPlay", select.gameObject, first.BtnPlay).gameObject };
        Build.Button("BtnBack", select.gameObject, select.BtnBack);
    }

    /// <summary>The mobile character select (BESceneCharacterSelectMobile, from the main menu's mobile play) is this screen.</summary>
    public static void SceneCharacterSelectMobile(string name) { SceneCharacterSelectLocalMultiplayer(name); }

    /// <summary>A slot's preview (Image and Animator), its four tooltip Texts (HP, speed, special, unlock) and its "selected" text.</summary>
    static Text[] SlotParts(GameObject slot, out Image preview, out Animator animator, out GameObject selected)
    {
        preview = Build.Add<Image>(slot.name + "ImageRealSize", slot);
        animator = preview.gameObject.AddComponent<Animator>();
        selected = Build.Text(slot.name + "TextCharacterSelected", "READY", slot).gameObject;
        return new[] { Build.Text(slot.name + "TextToolTipHP", "", slot), Build.Text(slot.name + "TextToolTipSpeed", "", slot),
            Build.Text(slot.name + "TextToolTipSpecialAttack", "", slot), Build.Text(slot.name + "TextToolTipReachToUnlock", "", slot) };
    }

    /// <summary>Character button i of a slot: an Image, grey until focused.</summary>
    static GameObject SlotButton(GameObject slot, int i)
    {
        Image image = Build.Add<Image>(slot.name + "Character0" + (i + 1), slot);
        image.color = Color.grey;
        return image.gameObject;
    }
}
