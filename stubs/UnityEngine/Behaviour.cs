// Stand-in for Unity's Behaviour (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;

        // Turning a MonoBehaviour on or off on an active object sends OnEnable / OnDisable, as in Unity.
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb) Engine.RefreshEnabled(mb);
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && go != null && !destroyed && go.activeInHierarchy; } }
    }
}
