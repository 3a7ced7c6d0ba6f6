// Stand-in for Unity's Selectable (UnityEngine.UI): plain, in-process; not Unity's code. No navigation or transitions.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        bool m_Interactable = true;

        public Graphic targetGraphic { get; set; }

        // As Unity: making the selected object non-interactable clears EventSystem.current's selection.
        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                if (!m_Interactable && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
                    EventSystem.current.SetSelectedGameObject(null);
            }
        }

        public virtual bool IsInteractable() { return m_Interactable; }

        // Makes this object EventSystem.current's selection.
        public virtual void Select()
        {
            if (EventSystem.current == null) return;
            EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }
}
