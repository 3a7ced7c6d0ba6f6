// Stand-in for Unity's UIBehaviour (UnityEngine.EventSystems): plain, in-process; not Unity's code.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        // Enabled on an active object (Unity: isActiveAndEnabled).
        public virtual bool IsActive() { return enabled && gameObject.activeInHierarchy; }
    }
}
