// Stand-in for Unity's Sprite (UnityEngine): plain, in-process; not Unity's code. A named blank placeholder with a size.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        const float PixelsPerUnit = 100F;
        Rect m_Rect;
        Vector2 m_Pivot;

        Sprite() { }

        // In the sprite's own units: the rect divided by pixelsPerUnit (100), around the pivot.
        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(m_Rect.width / PixelsPerUnit, m_Rect.height / PixelsPerUnit, 0.2F);
                Vector3 center = new Vector3((m_Rect.width * 0.5F - m_Pivot.x) / PixelsPerUnit, (m_Rect.height * 0.5F - m_Pivot.y) / PixelsPerUnit, 0F);
                return new Bounds(center, size);
            }
        }

        // pivot is relative to the rect (0..1), as in Unity.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.m_Rect = rect;
            sprite.m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            sprite.name = texture != null ? texture.name : "";
            return sprite;
        }
    }
}
