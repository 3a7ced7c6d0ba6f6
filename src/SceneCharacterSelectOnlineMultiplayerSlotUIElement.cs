/*
 * One character button in an online multiplayer slot. It holds its index, tooltip texts, lock flag
 * and four neighbours, and on hover it moves its parent slot's focus to itself.
 */
using UnityEngine;

public class SceneCharacterSelectOnlineMultiplayerSlotUIElement : MonoBehaviour
{
	public int index;
	public Color characterColor;

	// Referências aos outros botões.
	public SceneCharacterSelectOnlineMultiplayerSlotUIElement up;
	public SceneCharacterSelectOnlineMultiplayerSlotUIElement down;
	public SceneCharacterSelectOnlineMultiplayerSlotUIElement left;
	public SceneCharacterSelectOnlineMultiplayerSlotUIElement right;

	/// <summary>
	/// Starts locked; a locked button shows placeholder stats and cannot be confirmed.
	/// </summary>
	public bool isLocked = true;

	public string toolTipTextHP = string.Empty;
	public string toolTipTextSpeed = string.Empty;
	public string toolTipTextSpecialAttack = string.Empty;
	public string toolTipTextReachToUnlock = string.Empty;

	public void BtnHover()
	{
		SceneCharacterSelectOnlineMultiplayerSlot slot = GetComponentInParent<SceneCharacterSelectOnlineMultiplayerSlot>();
		slot.SetDisfocusedBtn(slot.focusedBtn);
		slot.SetFocusedBtn(this);
	}
}
