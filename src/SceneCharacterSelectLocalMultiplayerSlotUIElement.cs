/*
 * Holds one character button's index, lock state, tooltip texts and its up, down, left and right
 * neighbours. BtnHover finds the enclosing slot, clears the slot's current highlight and moves
 * focus to this button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneCharacterSelectLocalMultiplayerSlotUIElement : MonoBehaviour
{
	public int index;

	public Color characterColor;

	public SceneCharacterSelectLocalMultiplayerSlotUIElement up;
	public SceneCharacterSelectLocalMultiplayerSlotUIElement down;
	public SceneCharacterSelectLocalMultiplayerSlotUIElement left;
	public SceneCharacterSelectLocalMultiplayerSlotUIElement right;

	public bool isLocked = true;

	public string toolTipTextHP = string.Empty;
	public string toolTipTextSpeed = string.Empty;
	public string toolTipTextSpecialAttack = string.Empty;
	public string toolTipTextReachToUnlock = string.Empty;

	public void BtnHover () 
	{
		SceneCharacterSelectLocalMultiplayerSlot slot = GetComponentInParent<SceneCharacterSelectLocalMultiplayerSlot> ();
		slot.SetDisfocusedBtn (slot.focusedBtn);
		slot.SetFocusedBtn (this);
	}
}
