// Stand-in for Unity's Rect (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public struct Rect
    {
        float m_XMin, m_YMin, m_Width, m_Height;

        public Rect(float x, float y, float width, float height) { m_XMin = x; m_YMin = y; m_Width = width; m_Height = height; }

        public float x { get { return m_XMin; } set { m_XMin = value; } }
        public float y { get { return m_YMin; } set { m_YMin = value; } }
        public float width { get { return m_Width; } set { m_Width = value; } }
        public float height { get { return m_Height; } set { m_Height = value; } }
        public Vector2 center { get { return new Vector2(m_XMin + m_Width / 2F, m_YMin + m_Height / 2F); } }
        public Vector2 size { get { return new Vector2(m_Width, m_Height); } }
        public bool Contains(Vector2 point) { return point.x >= m_XMin && point.x < m_XMin + m_Width && point.y >= m_YMin && point.y < m_YMin + m_Height; }
        public override string ToString() { return "(x:" + m_XMin.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ", y:" + m_YMin.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ", width:" + m_Width.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ", height:" + m_Height.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ")"; }
    }
}
