// Stand-in for Unity's BaseEventData (UnityEngine.EventSystems): plain, in-process; not Unity's code.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }

        public GameObject selectedObject
        {
            get { return m_EventSystem != null ? m_EventSystem.currentSelectedGameObject : null; }
            set { if (m_EventSystem != null) m_EventSystem.SetSelectedGameObject(value, this); }
        }
        public bool used { get; private set; }
        public void Use() { used = true; }
        public void Reset() { used = false; }
    }
}
