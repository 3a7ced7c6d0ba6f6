// Stand-in for Unity's Text (UnityEngine.UI): plain, in-process; not Unity's code. The string is kept, not drawn.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }
}
