// Small working replacement of InControl's PlayerActionSet and PlayerAction: written from the callers, not InControl's code.
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    /// <summary>
    /// A player's named actions. Each frame every action reads its key bindings from the keyboard
    /// (UnityEngine.Input.GetKey) and its control bindings from Device (null: InputManager.ActiveDevice).
    /// </summary>
    public abstract class PlayerActionSet
    {
        readonly List<PlayerAction> actions = new List<PlayerAction>();
        int updatedFrame = -1;

        protected PlayerActionSet()
        {
            InputManager.playerActionSets.Add(this);
            InputManager.EnsureUpdater();
        }

        public InputDevice Device { get; set; }
        public InputDevice ActiveDevice { get { return Device ?? InputManager.ActiveDevice; } }

        public PlayerAction CreatePlayerAction(string name)
        {
            PlayerAction action = new PlayerAction(this);
            actions.Add(action);
            return action;
        }

        internal void Refresh()
        {
            int frame = Time.frameCount;
            if (frame == updatedFrame) return;
            updatedFrame = frame;
            InputDevice device = ActiveDevice;
            foreach (PlayerAction action in actions) action.UpdateWithValue(action.Read(device));
        }
    }

    /// <summary>An action (Left, Start...) bound to keys and device controls; pressed while any binding is.</summary>
    public class PlayerAction : OneAxisInputControl
    {
        readonly List<Key[]> keyBindings = new List<Key[]>();
        readonly List<InputControlType> controlBindings = new List<InputControlType>();

        internal PlayerAction(PlayerActionSet owner)
        {
            refresh = owner.Refresh;
        }

        /// <summary>Binds a key, or a key combination (all held).</summary>
        public void AddDefaultBinding(params Key[] keys)
        {
            if (keys != null && keys.Length > 0) keyBindings.Add(keys);
        }

        public void AddDefaultBinding(InputControlType control)
        {
            controlBindings.Add(control);
        }

        internal float Read(InputDevice device)
        {
            float value = 0f;
            foreach (Key[] combo in keyBindings)
            {
                bool down = true;
                foreach (Key key in combo) down &= KeyInfo.IsDown(key);
                if (down) value = 1f;
            }
            foreach (InputControlType control in controlBindings)
                value = Mathf.Max(value, Mathf.Abs(device.GetControl(control).Value));
            return value;
        }
    }
}
