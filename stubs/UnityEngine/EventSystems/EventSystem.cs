// Stand-in for Unity's EventSystem (UnityEngine.EventSystems): plain, in-process; not Unity's code. It keeps the selection;
// no input module: the host clicks and the scripts move the focus themselves.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        // As Unity: every enabled EventSystem joins the list in OnEnable and leaves it in OnDisable; current is the first.
        static readonly List<EventSystem> m_EventSystems = new List<EventSystem>();

        GameObject m_FirstSelected;
        GameObject m_CurrentSelected;
        bool m_SelectionGuard;

        public static EventSystem current
        {
            get
            {
                m_EventSystems.RemoveAll(e => e == null);
                return m_EventSystems.Count > 0 ? m_EventSystems[0] : null;
            }
            set
            {
                int index = m_EventSystems.IndexOf(value);
                if (index > 0) { m_EventSystems.RemoveAt(index); m_EventSystems.Insert(0, value); }
                else if (index < 0) Debug.LogError("Failed setting EventSystem.current to unknown EventSystem " + value);
            }
        }

        public GameObject firstSelectedGameObject { get { return m_FirstSelected; } set { m_FirstSelected = value; } }

        // The selected object; null once that object is destroyed.
        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }

        public bool alreadySelecting { get { return m_SelectionGuard; } }

        public void SetSelectedGameObject(GameObject selected)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            if (selected != m_CurrentSelected) m_CurrentSelected = selected;
            m_SelectionGuard = false;
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer) { SetSelectedGameObject(selected); }

        void OnEnable()
        {
            m_EventSystems.Add(this);
        }

        void OnDisable()
        {
            m_EventSystems.Remove(this);
        }

        void OnDestroy()
        {
            m_EventSystems.Remove(this);
        }

        void Start()
        {
            if (m_FirstSelected != null && m_CurrentSelected == null) SetSelectedGameObject(m_FirstSelected);
        }

        public override string ToString() { return "Selected: " + m_CurrentSelected; }
    }
}
