// Stand-in for Unity's Sprite (UnityEngine): plain, in-process; not Unity's code. A named blank placeholder with a size.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        Texture2D m_Texture;
        Rect m_Rect;
        Vector2 m_Pivot;
        float m_PixelsPerUnit = 100F;

        Sprite() { }

        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }
        public Vector2 pivot { get { return m_Pivot; } }
        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }

        // In the sprite's own units: the rect divided by pixelsPerUnit, around the pivot.
        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(m_Rect.width / m_PixelsPerUnit, m_Rect.height / m_PixelsPerUnit, 0.2F);
                Vector3 center = new Vector3((m_Rect.width * 0.5F - m_Pivot.x) / m_PixelsPerUnit, (m_Rect.height * 0.5F - m_Pivot.y) / m_PixelsPerUnit, 0F);
                return new Bounds(center, size);
            }
        }

        // pivot is relative to the rect (0..1), as in Unity.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100F); }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Sprite sprite = new Sprite();
            sprite.m_Texture = texture;
            sprite.m_Rect = rect;
            sprite.m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            sprite.m_PixelsPerUnit = pixelsPerUnit > 0F ? pixelsPerUnit : 100F;
            sprite.name = texture != null ? texture.name : "";
            return sprite;
        }
    }
}
