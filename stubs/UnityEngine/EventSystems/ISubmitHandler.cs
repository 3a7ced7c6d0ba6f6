// Stand-in for Unity's ISubmitHandler (UnityEngine.EventSystems): plain, in-process; not Unity's code.
namespace UnityEngine.EventSystems
{
    public interface ISubmitHandler : IEventSystemHandler
    {
        void OnSubmit(BaseEventData eventData);
    }
}
