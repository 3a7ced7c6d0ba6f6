// Stand-in for Unity's IEventSystemHandler (UnityEngine.EventSystems): plain, in-process; not Unity's code.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
