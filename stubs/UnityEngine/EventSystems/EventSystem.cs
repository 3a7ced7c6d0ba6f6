// Stand-in for Unity's EventSystem (UnityEngine.EventSystems): plain, in-process; not Unity's code. It keeps the selection
// and, of an input module, only Submit: the host clicks and the scripts move the focus themselves.
using System.Collections.Generic;
using UnityEngine.UI;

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

        // Submit (Return, the keypad's Enter, joystick button 0) clicks the selected Button, if it is active and interactable.
        void Update()
        {
            if (m_CurrentSelected == null) return;
            if (!Input.GetKeyDown(KeyCode.Return) && !Input.GetKeyDown(KeyCode.KeypadEnter) && !Input.GetKeyDown(KeyCode.JoystickButton0)) return;
            Button button = m_CurrentSelected.GetComponent<Button>();
            if (button != null) button.OnPointerClick(new PointerEventData(this));
        }

        void OnDestroy()
        {
            m_EventSystems.Remove(this);
        }
    }
}
