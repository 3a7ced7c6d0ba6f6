// Stand-in for Unity's KeyCode (UnityEngine): Unity's names and values; plain, in-process; not Unity's code.
namespace UnityEngine
{
    // The keys the scripts, InControl's Key mapping and the host's press/hold/release use (Unity's values).
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        A = 97,
        D = 100,
        G = 103,
        Q = 113,
        S = 115,
        W = 119,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323,
        JoystickButton0 = 330,
        JoystickButton1 = 331,
        JoystickButton6 = 336,
        JoystickButton7 = 337
    }
}
