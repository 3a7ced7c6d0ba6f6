// Stand-in for Unity's Camera (UnityEngine): plain, in-process; not Unity's code. There is no screen:
// screen and world points are the same (the host's mouse position is already in world units).
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        bool m_Orthographic;
        float m_OrthographicSize = 5F;
        float m_FieldOfView = 60F;
        Color m_BackgroundColor = new Color(0.19215687F, 0.3019608F, 0.4745098F, 0F);
        float m_Depth;

        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
        public float depth { get { return m_Depth; } set { m_Depth = value; } }

        // The first enabled camera of an active object tagged "MainCamera"; null when there is none.
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c != null && c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
    }
}
