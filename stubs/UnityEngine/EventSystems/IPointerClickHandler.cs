// Stand-in for Unity's IPointerClickHandler (UnityEngine.EventSystems): plain, in-process; not Unity's code.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
