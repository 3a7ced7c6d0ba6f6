/*
 * Links to neighbouring elements for navigation; hovering hands focus to the parent SceneAudio,
 * clicking does nothing.
 */
using UnityEngine;

public class SceneAudioUIElement : MonoBehaviour
{
	public SceneAudioUIElement up;
	public SceneAudioUIElement down;
	public SceneAudioUIElement left;
	public SceneAudioUIElement right;

	public void BtnHover()
	{
		base.GetComponentInParent<SceneAudio>().SetFocusedBtn(this);
	}

	public void BtnClick()
	{
	}
}
