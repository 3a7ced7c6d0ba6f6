// Stand-in for Unity's Renderer (UnityEngine): plain, in-process; not Unity's code. Nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        bool m_Enabled = true;
        int m_SortingOrder;
        string m_SortingLayerName = "Default";

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value; } }
        public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
}
