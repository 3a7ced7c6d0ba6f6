/*
 * Button on the gameplay options screen; it holds its neighbours and passes focus to the parent
 * SceneGameplay on hover.
 */
using UnityEngine;

public class SceneGameplayUIElement : MonoBehaviour
{
	// Referências aos outros botões.
	public SceneGameplayUIElement up;
	public SceneGameplayUIElement down;
	public SceneGameplayUIElement left;
	public SceneGameplayUIElement right;

	public void BtnHover()
	{
		GetComponentInParent<SceneGameplay>().SetFocusedBtn(this);
	}

	public void BtnClick()
	{
	}
}
