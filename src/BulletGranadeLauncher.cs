using UnityEngine;

/// <summary>
/// The grenade launcher shell's own part, beside its Bullet: the player who fired it.
/// </summary>
public class BulletGranadeLauncher : MonoBehaviour
{
    public PlayerController playerController;
}
