// Small working replacement of InControl's InputManager and its updater (InControlManager): written from the callers, not InControl's code.
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    /// <summary>
    /// One device: the host's pad (UnityEngine.Host.Stick). Devices and player action sets update once per
    /// frame: on their first read in a frame, or from the kept "InControl" object's Update, whichever is first.
    /// </summary>
    public static class InputManager
    {
        static readonly InputDevice hostDevice = new InputDevice();
        internal static readonly List<PlayerActionSet> playerActionSets = new List<PlayerActionSet>();
        static InControlManager updater;

        static InputManager()
        {
            Host.WorldReset += delegate { playerActionSets.Clear(); updater = null; hostDevice.ResetFrame(); };
        }

        public static InputDevice ActiveDevice
        {
            get { EnsureUpdater(); return hostDevice; }
        }

        internal static void EnsureUpdater()
        {
            if (updater != null) return;
            GameObject go = new GameObject("InControl");
            Object.DontDestroyOnLoad(go);
            updater = go.AddComponent<InControlManager>();
        }

        internal static void UpdateAll()
        {
            hostDevice.Refresh();
            foreach (PlayerActionSet set in playerActionSets.ToArray()) set.Refresh();
        }
    }

    /// <summary>The kept MonoBehaviour that updates InControl every frame.</summary>
    public class InControlManager : MonoBehaviour
    {
        void Update()
        {
            InputManager.UpdateAll();
        }
    }
}
