/*
 * Menu button for the controls screen; it links neighbour buttons and passes focus to its parent
 * SceneControls on hover.
 */
using UnityEngine;

public class SceneControlsUIElement : MonoBehaviour
{
	// Referências aos outros botões.
	public SceneControlsUIElement up;
	public SceneControlsUIElement down;
	public SceneControlsUIElement left;
	public SceneControlsUIElement right;

	public void BtnHover()
	{
		GetComponentInParent<SceneControls>().SetFocusedBtn(this);
	}

	public void BtnClick()
	{
	}
}
