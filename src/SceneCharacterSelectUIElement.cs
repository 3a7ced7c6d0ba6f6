/*
 * A character button for the character select screen. On Start it decides whether it is locked by
 * matching lockStatusName against the twelve StatusCharacterLocked values of
 * PlayerLockedManager.Instance, and it swaps its Image sprite to match. Hovering hands focus to
 * the SceneCharacterSelect found among its parents; the neighbour fields and tooltip texts are
 * data for that screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneCharacterSelectUIElement : MonoBehaviour
{
	/// <summary>
	/// Set from the saved status in Start, so any inspector value is overwritten when
	/// lockStatusName matches a case.
	/// </summary>
	public bool isLocked;

	public bool showImagePillar = true;

	/// <summary>
	/// These sprites are swapped onto this object's Image in Start according to the lock state.
	/// </summary>
	public Sprite imageUnlocked;
	public Sprite imageLocked;

	public Sprite imagePillarUnlocked;
	public Sprite imagePillarLocked;

	// Referências aos outros botões.
	public SceneCharacterSelectUIElement up;
	public SceneCharacterSelectUIElement down;
	public SceneCharacterSelectUIElement left;
	public SceneCharacterSelectUIElement right;

	/// <summary>
	/// Chooses which PlayerLockedManager status this button reads in Start; a name matching none of
	/// the twelve cases leaves isLocked and the sprite at their inspector values.
	/// </summary>
	public string lockStatusName = "StatusCharacterLocked01";

	public string toolTipTextHP = string.Empty;
	public string toolTipTextSpeed = string.Empty;
	public string toolTipTextSpecialAttack = string.Empty;
	public string toolTipTextReachToUnlock = string.Empty;

	/// <summary>
	/// For the matched status, a value of 1 means locked and sets imageLocked; any other value,
	/// including 0, unlocks the button and sets imageUnlocked. Every case has the same shape, so
	/// adding a character means adding a case that reads its own status property.
	/// </summary>
	void Start()
	{
		switch (lockStatusName)
		{
			case "StatusCharacterLocked01":
				if (PlayerLockedManager.Instance.StatusCharacterLocked01 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked02":
				if (PlayerLockedManager.Instance.StatusCharacterLocked02 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked03":
				if (PlayerLockedManager.Instance.StatusCharacterLocked03 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked04":
				if (PlayerLockedManager.Instance.StatusCharacterLocked04 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked05":
				if (PlayerLockedManager.Instance.StatusCharacterLocked05 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked06":
				if (PlayerLockedManager.Instance.StatusCharacterLocked06 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked07":
				if (PlayerLockedManager.Instance.StatusCharacterLocked07 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked08":
				if (PlayerLockedManager.Instance.StatusCharacterLocked08 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked09":
				if (PlayerLockedManager.Instance.StatusCharacterLocked09 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked10":
				if (PlayerLockedManager.Instance.StatusCharacterLocked10 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked11":
				if (PlayerLockedManager.Instance.StatusCharacterLocked11 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
			case "StatusCharacterLocked12":
				if (PlayerLockedManager.Instance.StatusCharacterLocked12 == 1)
				{
					isLocked = true;
					this.GetComponent<Image>().sprite = imageLocked;
				}
				else
				{
					isLocked = false;
					this.GetComponent<Image>().sprite = imageUnlocked;
				}
				break;
		}
	}

	/// <summary>
	/// Needs a SceneCharacterSelect component on this object or one of its parents, where the focus
	/// state is kept.
	/// </summary>
	public void BtnHover()
	{
		GetComponentInParent<SceneCharacterSelect>().SetFocusedBtn(this);
	}

	public void BtnClick()
	{
	}
}
