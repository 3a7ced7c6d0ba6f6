// Stand-in for Unity's Renderer (UnityEngine): plain, in-process; not Unity's code. Nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }
}
