// Stand-in for Unity's PointerEventData (UnityEngine.EventSystems): plain, in-process; not Unity's code.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { button = InputButton.Left; clickCount = 1; }

        public InputButton button { get; set; }
        public int clickCount { get; set; }
        public Vector2 position { get; set; }
        public GameObject pointerEnter { get; set; }
    }
}
