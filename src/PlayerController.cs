using UnityEngine;

/// <summary>
/// Base of the player characters. hashCode tells the local player apart (it matches
/// GameManager's); the cameras find their player through it.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public int hashCode;
    public GameObject playerCrosshair;
    public float angleToShoot;
    public bool isDrivingVehicle;

    /// <summary>
    /// True for the player this client controls: its PhotonView is mine, or it has none.
    /// </summary>
    protected bool IsLocalPlayer()
    {
        PhotonView view = GetComponent<PhotonView>();
        return view == null || view.isMine;
    }

    /// <summary>
    /// The angle in degrees from the player to where the mouse points: 0 to the right, 90 up.
    /// </summary>
    protected float GetAngleToMouse()
    {
        Vector3 mousePosition = Camera.main != null ? Camera.main.ScreenToWorldPoint(Input.mousePosition) : Input.mousePosition;
        return Mathf.Atan2(mousePosition.y - transform.position.y, mousePosition.x - transform.position.x) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// The recoil of a shot: pushes the player back, against the angle (degrees) it fired at.
    /// </summary>
    public void KnockBack(float angle, int force)
    {
        Push(angle, -force);
    }

    /// <summary>
    /// The lunge of a melee swing: pushes the player forward, along the angle (degrees).
    /// </summary>
    public void KnockBackReverse(float angle, int force)
    {
        Push(angle, force);
    }

    /// <summary>
    /// A push on the player's Rigidbody2D along the angle (degrees); a negative force pushes
    /// against it. Without a Rigidbody2D nothing moves.
    /// </summary>
    void Push(float angle, int force)
    {
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        if (body != null)
        {
            body.AddForce(new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * force);
        }
    }
}
