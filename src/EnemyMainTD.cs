using UnityEngine;

/// <summary>
/// A top-down enemy. Hits take its health and knock it back along the shot; at 0 it dies and adds
/// to the round's score.
/// </summary>
public class EnemyMainTD : MonoBehaviour
{
    public int health = 10;
    public int knockBackForce = 300;

    /// <summary>
    /// A dead enemy (health 0, destroyed at the end of the frame) takes no more hits, so it scores
    /// once.
    /// </summary>
    public void Hit(int damage, float angle)
    {
        if (health <= 0)
        {
            return;
        }

        health -= damage;
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        if (body != null)
        {
            body.AddForce(new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * knockBackForce);
        }

        if (health <= 0)
        {
            health = 0;
            PlayerStatistics.Instance.IncreaseScore();
            Destroy(gameObject);
        }
    }
}
