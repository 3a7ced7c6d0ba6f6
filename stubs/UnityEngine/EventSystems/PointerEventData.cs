// Stand-in for Unity's PointerEventData (UnityEngine.EventSystems): plain, in-process; not Unity's code. A left click.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }
}
