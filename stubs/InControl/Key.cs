// Small working replacement of InControl's Key enum and its mapping to Unity's KeyCode: written from the callers, not InControl's code.
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    /// <summary>Keyboard keys a PlayerAction can be bound to (InControl's names; only those bound).</summary>
    public enum Key
    {
        A, D, S, W,
        LeftArrow, RightArrow, UpArrow, DownArrow,
        Escape, Backspace, Space, Return
    }

    static class KeyInfo
    {
        static readonly Dictionary<Key, KeyCode> codes = new Dictionary<Key, KeyCode>();

        /// <summary>True while Unity's Input reports the key (these Key names equal Unity's KeyCode names).</summary>
        public static bool IsDown(Key key)
        {
            KeyCode code;
            if (!codes.TryGetValue(key, out code))
            {
                code = (KeyCode)System.Enum.Parse(typeof(KeyCode), key.ToString());
                codes[key] = code;
            }
            return Input.GetKey(code);
        }
    }
}
