// Stand-in for Unity's Image (UnityEngine.UI): plain, in-process; not Unity's code. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }
}
