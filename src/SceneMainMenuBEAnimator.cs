/*
 * Forwards a call to AudioManager.Instance.Glitch to play its glitch effect.
 */
using UnityEngine;

public class SceneMainMenuBEAnimator : MonoBehaviour
{
    public void Glitch()
    {
        AudioManager.Instance.Glitch();
    }
}
