// Stand-in for Unity's Camera (UnityEngine): plain, in-process; not Unity's code. There is no screen:
// screen and world points are the same (the host's mouse position is already in world units).
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5F;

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
    }
}
