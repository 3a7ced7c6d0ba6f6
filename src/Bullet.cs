using UnityEngine;

/// <summary>
/// A shot in flight. The weapon that spawns it says what fired it, and who, then sends it off. A
/// player's shot hits the first enemy or obstacle it touches, as the laser does, and goes back to
/// the pool.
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

    /// <summary>
    /// The tags say where the component is, as in the laser's hit code: the "Live" tags on the
    /// touched object, the "Collider" tags on a parent. Anything else (the shooter too) is passed.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (isEnemyShot)
        {
            return;
        }

        string tag = other.gameObject.tag;
        if (tag.Equals("EnemyLive") || tag.Equals("EnemyLiveBoss"))
        {
            other.gameObject.GetComponent<EnemyMainTD>().Hit(2, transform.eulerAngles.z);
        }
        else if (tag.Equals("EnemyCollider"))
        {
            other.gameObject.GetComponentInParent<EnemyMainTD>().Hit(2, transform.eulerAngles.z);
        }
        else if (tag.Equals("Obstacle"))
        {
            other.gameObject.GetComponent<Obstacle>().Hit(2);
        }
        else if (tag.Equals("ObstacleCollider"))
        {
            other.gameObject.GetComponentInParent<Obstacle>().Hit(2);
        }
        else
        {
            return;
        }
        PathologicalGames.PoolManager.Pools["PathLogical"].Despawn(transform);
    }
}
