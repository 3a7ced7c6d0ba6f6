using UnityEngine;

/// <summary>
/// A shot in flight. The weapon that spawns it says what fired it, and who, then sends it off.
/// </summary>
public class Bullet : MonoBehaviour
{
    public WeaponType weaponType;
    public bool isEnemyShot;
    public PlayerController playerController;
    public float speed = 20f;

    /// <summary>
    /// Flies along the angle (degrees, 0 to the right) at speed, through its Rigidbody2D.
    /// </summary>
    public void SetVelocity(float angle)
    {
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        if (body != null)
        {
            body.velocity = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * speed;
        }
    }
}
