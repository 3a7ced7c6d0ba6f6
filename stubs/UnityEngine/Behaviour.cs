// Stand-in for Unity's Behaviour (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled { get { return enabled && go != null && !destroyed && go.activeInHierarchy; } }
    }
}
