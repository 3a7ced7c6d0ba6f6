// Small working replacement of InControl's PlayerActionSet and PlayerAction: written from the callers, not InControl's code.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace InControl
{
    /// <summary>
    /// A player's named actions. Each frame every action reads its key bindings from the keyboard
    /// (UnityEngine.Input.GetKey) and its control bindings from Device (null: InputManager.ActiveDevice;
    /// InputDevice.Null: no device, keyboard only).
    /// </summary>
    public abstract class PlayerActionSet
    {
        readonly List<PlayerAction> actions = new List<PlayerAction>();
        int updatedFrame = -1;

        protected PlayerActionSet()
        {
            Enabled = true;
            InputManager.playerActionSets.Add(this);
            InputManager.EnsureUpdater();
        }

        public InputDevice Device { get; set; }
        public bool Enabled { get; set; }
        public ReadOnlyCollection<PlayerAction> Actions { get { return actions.AsReadOnly(); } }
        public InputDevice ActiveDevice { get { return Device ?? InputManager.ActiveDevice; } }

        public PlayerAction CreatePlayerAction(string name)
        {
            PlayerAction action = new PlayerAction(name, this);
            actions.Add(action);
            return action;
        }

        /// <summary>Stops updating this set.</summary>
        public void Destroy()
        {
            InputManager.playerActionSets.Remove(this);
        }

        internal void Refresh()
        {
            int frame = Time.frameCount;
            if (frame == updatedFrame) return;
            updatedFrame = frame;
            InputDevice device = ActiveDevice;
            foreach (PlayerAction action in actions) action.UpdateWithValue(Enabled ? action.Read(device) : 0f);
        }
    }

    /// <summary>An action (Left, Start...) bound to keys and device controls; pressed while any binding is.</summary>
    public class PlayerAction : OneAxisInputControl
    {
        public readonly string Name;
        public readonly PlayerActionSet Owner;
        readonly List<Key[]> keyBindings = new List<Key[]>();
        readonly List<InputControlType> controlBindings = new List<InputControlType>();

        public PlayerAction(string name, PlayerActionSet owner)
        {
            Name = name;
            Owner = owner;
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

        public void ClearBindings()
        {
            keyBindings.Clear();
            controlBindings.Clear();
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
            if (device != null)
                foreach (InputControlType control in controlBindings)
                    value = Mathf.Max(value, Mathf.Abs(device.GetControl(control).Value));
            return value;
        }

        public override string ToString() { return "PlayerAction " + Name; }
    }
}
