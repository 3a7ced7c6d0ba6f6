// Stand-in for Unity's EventSystem (UnityEngine.EventSystems): plain, in-process; not Unity's code. It keeps the selection;
// no input module: the host clicks and the scripts move the focus themselves.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        // Every EventSystem joins the list when it awakes and leaves it when destroyed; current is the first.
        static readonly List<EventSystem> m_EventSystems = new List<EventSystem>();

        GameObject m_CurrentSelected;

        public static EventSystem current
        {
            get
            {
                m_EventSystems.RemoveAll(e => e == null);
                return m_EventSystems.Count > 0 ? m_EventSystems[0] : null;
            }
        }

        // The selected object; null once that object is destroyed.
        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }

        public void SetSelectedGameObject(GameObject selected)
        {
            if (selected != m_CurrentSelected) m_CurrentSelected = selected;
        }

        void Awake()
        {
            m_EventSystems.Add(this);
        }

        void OnDestroy()
        {
            m_EventSystems.Remove(this);
        }
    }
}
