using UnityEngine;

/// <summary>
/// A breakable obstacle: hits take its health, and at 0 it is destroyed.
/// </summary>
public class Obstacle : MonoBehaviour
{
    public int health = 10;

    public void Hit(int damage)
    {
        if (health <= 0)
        {
            return;
        }

        health -= damage;
        if (health <= 0)
        {
            health = 0;
            Destroy(gameObject);
        }
    }
}
