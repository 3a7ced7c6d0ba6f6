using PathologicalGames;
using UnityEngine;

/// <summary>
/// A laser beam from A to B, drawn by stretching this object's sprite between the two world
/// points. Once DecreaseAlpha is called it fades out and goes back to the "PathLogical" pool.
/// </summary>
public class Line : MonoBehaviour
{
    public Vector2 A;
    public Vector2 B;
    public float Thickness = 0.1f;
    /// <summary>
    /// Alpha lost per second while fading: 4 clears a fully opaque beam in a quarter second.
    /// </summary>
    public float fadeSpeed = 4f;

    private Color color = Color.white;
    private Color tintColor = Color.white;
    private bool isFading;

    public void SetTintColor(Color tintColor)
    {
        this.tintColor = tintColor;
        ApplyColor();
    }

    /// <summary>
    /// Also stops a fade in progress, so a pooled beam spawned again starts opaque.
    /// </summary>
    public void SetColor(Color color)
    {
        this.color = color;
        isFading = false;
        ApplyColor();
    }

    /// <summary>
    /// Sits at the middle of A and B, turned along A to B, as long as their distance on x and
    /// Thickness on y, and shows.
    /// </summary>
    public void Draw()
    {
        Vector2 direction = B - A;
        transform.position = (A + B) / 2f;
        transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
        transform.localScale = new Vector3(Vector2.Distance(A, B), Thickness, 1f);
        gameObject.SetActive(true);
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            spriteRenderer.enabled = true;
        }
    }

    /// <summary>
    /// Starts the fade; Update lowers the alpha every frame until the beam is gone.
    /// </summary>
    public void DecreaseAlpha()
    {
        isFading = true;
    }

    void Update()
    {
        if (!isFading)
        {
            return;
        }

        color.a -= fadeSpeed * Time.deltaTime;
        ApplyColor();
        if (color.a <= 0f)
        {
            isFading = false;
            if (PoolManager.Pools.ContainsKey("PathLogical") && PoolManager.Pools["PathLogical"].IsSpawned(transform))
            {
                PoolManager.Pools["PathLogical"].Despawn(transform);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The sprite shows the colour times the tint.
    /// </summary>
    private void ApplyColor()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            spriteRenderer.color = new Color(color.r * tintColor.r, color.g * tintColor.g, color.b * tintColor.b, Mathf.Clamp01(color.a) * tintColor.a);
        }
    }
}
