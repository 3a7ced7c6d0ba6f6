// Small working replacement of InControl's input controls (OneAxisInputControl, InputControl, TwoAxisInputControl, InputControlType): written from the callers, not InControl's code.
using UnityEngine;

namespace InControl
{
    /// <summary>The controls an InputDevice has and a PlayerAction can be bound to (only those bound).</summary>
    public enum InputControlType
    {
        LeftStickUp, LeftStickDown, LeftStickLeft, LeftStickRight,
        DPadUp, DPadDown, DPadLeft, DPadRight,
        Action1, Action2, Back, Start
    }

    /// <summary>One value with a pressed state, updated once per update: WasPressed is true in the update where it became pressed.</summary>
    public class OneAxisInputControl
    {
        public float StateThreshold;
        internal System.Action refresh;
        float value;
        bool thisState;
        bool lastState;

        void Refresh() { if (refresh != null) refresh(); }

        public float Value { get { Refresh(); return value; } }
        public bool IsPressed { get { Refresh(); return thisState; } }
        public bool WasPressed { get { Refresh(); return thisState && !lastState; } }

        /// <summary>One update: the value becomes current, pressed while it exceeds StateThreshold.</summary>
        public void UpdateWithValue(float newValue)
        {
            lastState = thisState;
            value = newValue;
            thisState = Mathf.Abs(newValue) > StateThreshold;
        }
    }

    /// <summary>A control of a device, such as Action1 or LeftStickUp.</summary>
    public class InputControl : OneAxisInputControl
    {
        public readonly InputControlType Target;
        public InputControl(InputControlType target) { Target = target; }
    }

    /// <summary>
    /// Two axes (X right, Y up) and their four directions as buttons. Each Filter/UpdateWithAxes call is one
    /// update: a direction's WasPressed is true in the update where it passed StateThreshold and not the one before.
    /// </summary>
    public class TwoAxisInputControl
    {
        public readonly OneAxisInputControl Left = new OneAxisInputControl();
        public readonly OneAxisInputControl Right = new OneAxisInputControl();
        public readonly OneAxisInputControl Up = new OneAxisInputControl();
        public readonly OneAxisInputControl Down = new OneAxisInputControl();
        internal System.Action refresh;
        float x;
        float y;
        float stateThreshold;

        void Refresh() { if (refresh != null) refresh(); }

        internal void SetRefresh(System.Action action)
        {
            refresh = action;
            Left.refresh = Right.refresh = Up.refresh = Down.refresh = action;
        }

        public float X { get { Refresh(); return x; } }
        public float Y { get { Refresh(); return y; } }

        /// <summary>The threshold of the four directions.</summary>
        public float StateThreshold
        {
            get { return stateThreshold; }
            set { stateThreshold = Left.StateThreshold = Right.StateThreshold = Up.StateThreshold = Down.StateThreshold = value; }
        }

        public void Filter(TwoAxisInputControl twoAxisInputControl, float deltaTime)
        {
            UpdateWithAxes(twoAxisInputControl.X, twoAxisInputControl.Y, deltaTime);
        }

        public void UpdateWithAxes(float x, float y, float deltaTime = 0f)
        {
            this.x = x;
            this.y = y;
            Left.UpdateWithValue(Mathf.Max(0f, -x));
            Right.UpdateWithValue(Mathf.Max(0f, x));
            Up.UpdateWithValue(Mathf.Max(0f, y));
            Down.UpdateWithValue(Mathf.Max(0f, -y));
        }
    }
}
