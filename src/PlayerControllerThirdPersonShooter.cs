using UnityEngine;

/// <summary>
/// Third-person shooter player. The local player aims its PlayerWeaponThirdPersonShooter at the
/// mouse and works it: the left mouse button fires (held for automatic weapons, once a click
/// otherwise), Q switches weapon.
/// </summary>
public class PlayerControllerThirdPersonShooter : PlayerController
{

    private PlayerWeaponThirdPersonShooter playerWeapon;

    void Update()
    {
        if (!IsLocalPlayer())
        {
            return;
        }
        if (playerWeapon == null)
        {
            playerWeapon = GetComponentInChildren<PlayerWeaponThirdPersonShooter>();
            if (playerWeapon == null)
            {
                return;
            }
        }

        angleToShoot = GetAngleToMouse();
        // The weapon's own field feeds pellet bursts and laser hits.
        playerWeapon.angleToShoot = angleToShoot;

        // Attack keeps its own cooldown but reads no isAutomatic, so a held button repeats only an
        // automatic weapon.
        if (playerWeapon.isAutomatic ? Input.GetMouseButton(0) : Input.GetMouseButtonDown(0))
        {
            playerWeapon.Attack(angleToShoot);
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            playerWeapon.ChangeWeapon();
        }
    }
}
