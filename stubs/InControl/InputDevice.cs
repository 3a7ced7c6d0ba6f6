// Small working replacement of InControl's InputDevice: the host's game pad, whose stick is UnityEngine.Host.Stick; written from the callers, not InControl's code.
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    /// <summary>
    /// The host's game pad. It reads UnityEngine.Host.Stick into Direction and the LeftStick... controls once per
    /// frame (on first read or from InputManager's updater), and its buttons from Unity's joystick button keys
    /// (Action1 JoystickButton0, Action2 JoystickButton1, Back JoystickButton6, Start JoystickButton7), which the
    /// host's press/hold feed; the DPad stays released.
    /// </summary>
    public class InputDevice
    {
        readonly Dictionary<InputControlType, InputControl> controls = new Dictionary<InputControlType, InputControl>();
        readonly TwoAxisInputControl direction = new TwoAxisInputControl();
        int updatedFrame = -1;

        internal InputDevice()
        {
            foreach (InputControlType type in System.Enum.GetValues(typeof(InputControlType)))
            {
                InputControl control = new InputControl(type);
                control.refresh = Refresh;
                controls[type] = control;
            }
            direction.SetRefresh(Refresh);
        }

        /// <summary>The DPad when it is pushed, else the left stick: here the host's stick.</summary>
        public TwoAxisInputControl Direction { get { return direction; } }

        public InputControl GetControl(InputControlType controlType) { return controls[controlType]; }

        /// <summary>Updates the controls once per frame.</summary>
        internal void Refresh()
        {
            int frame = Time.frameCount;
            if (frame == updatedFrame) return;
            updatedFrame = frame;
            Vector2 stick = Host.Stick;
            direction.UpdateWithAxes(stick.x, stick.y);
            foreach (InputControl control in controls.Values) control.UpdateWithValue(ValueOf(control.Target, stick));
        }

        /// <summary>A stick direction past the 0.2 dead zone, or a button's joystick key; the host feeds no DPad.</summary>
        static float ValueOf(InputControlType type, Vector2 stick)
        {
            float value;
            switch (type)
            {
                case InputControlType.LeftStickUp: value = stick.y; break;
                case InputControlType.LeftStickDown: value = -stick.y; break;
                case InputControlType.LeftStickLeft: value = -stick.x; break;
                case InputControlType.LeftStickRight: value = stick.x; break;
                case InputControlType.Action1: return Input.GetKey(KeyCode.JoystickButton0) ? 1f : 0f;
                case InputControlType.Action2: return Input.GetKey(KeyCode.JoystickButton1) ? 1f : 0f;
                case InputControlType.Back: return Input.GetKey(KeyCode.JoystickButton6) ? 1f : 0f;
                case InputControlType.Start: return Input.GetKey(KeyCode.JoystickButton7) ? 1f : 0f;
                default: return 0f;
            }
            return value < 0.2f ? 0f : value;
        }

        internal void ResetFrame() { updatedFrame = -1; }
    }
}
