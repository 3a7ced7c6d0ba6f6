using UnityEngine;

/// <summary>
/// A weapon lying on the ground, with the ammo it holds. The local player who touches it takes it
/// into the weapon in hand, and it is gone; with two weapons held, the one in hand drops first.
/// </summary>
public class PickupWeapon : MonoBehaviour
{
    public WeaponType weaponType;
    public int currentAmmoAmount;
    /// <summary>
    /// Seconds after a drop before the weapon can be taken, so the player who dropped it at their
    /// feet does not take it straight back.
    /// </summary>
    public float pickupDelay = 1f;

    private float pickableTime;

    /// <summary>
    /// The push a dropped weapon gets (along the angle in degrees, through its Rigidbody2D; a force
    /// of 0 leaves it where it is). It also starts the pickup delay.
    /// </summary>
    public void KnockBackReversi(GameObject pickupWeaponGO, float angle, int force)
    {
        pickableTime = Time.time + pickupDelay;
        Rigidbody2D body = pickupWeaponGO.GetComponent<Rigidbody2D>();
        if (body != null)
        {
            body.AddForce(new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * force);
        }
    }

    /// <summary>
    /// The player is the object tagged "Player" that the collider belongs to (itself or a parent);
    /// remote players are left to their own client.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (Time.time < pickableTime)
        {
            return;
        }

        Transform player = other.transform;
        while (player != null && player.gameObject.tag != "Player")
        {
            player = player.parent;
        }
        if (player == null)
        {
            return;
        }
        PhotonView view = player.GetComponent<PhotonView>();
        if (view != null && !view.isMine)
        {
            return;
        }

        PlayerWeaponTopDown weaponTopDown = player.GetComponentInChildren<PlayerWeaponTopDown>();
        PlayerWeaponThirdPersonShooter weaponThirdPersonShooter = player.GetComponentInChildren<PlayerWeaponThirdPersonShooter>();
        if (weaponTopDown != null)
        {
            weaponTopDown.ReleaseWeapon(player.position, 0f);
            weaponTopDown.PickupWeapon(weaponType, currentAmmoAmount, 1, 1);
        }
        else if (weaponThirdPersonShooter != null)
        {
            weaponThirdPersonShooter.ReleaseWeapon(player.position, 0f);
            weaponThirdPersonShooter.PickupWeapon(weaponType, currentAmmoAmount, 1, 1);
        }
        else
        {
            return;
        }
        // Taken: a second collider of the player in the same step finds it gone.
        pickableTime = float.MaxValue;
        Destroy(gameObject);
    }
}
