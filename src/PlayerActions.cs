using InControl;

/// <summary>
/// The menu actions of one local player: four directions, Back, Start and Enter.
/// </summary>
public class PlayerActions : PlayerActionSet
{
    public PlayerAction Left;
    public PlayerAction Right;
    public PlayerAction Up;
    public PlayerAction Down;
    public PlayerAction Back;
    public PlayerAction Start;
    public PlayerAction Enter;

    public PlayerActions()
    {
        Left = CreatePlayerAction("Left");
        Right = CreatePlayerAction("Right");
        Up = CreatePlayerAction("Up");
        Down = CreatePlayerAction("Down");
        Back = CreatePlayerAction("Back");
        Start = CreatePlayerAction("Start");
        Enter = CreatePlayerAction("Enter");
    }

    /// <summary>
    /// With no device, the keyboard: arrows or WASD, Escape or Backspace for Back, Space for Start,
    /// Return for Enter. With a device, only that device: d-pad or left stick, Action2 or Back,
    /// Start, Action1.
    /// </summary>
    public static PlayerActions CreateWithDefaultBindings(InputDevice device = null)
    {
        PlayerActions actions = new PlayerActions();
        if (device == null)
        {
            actions.Left.AddDefaultBinding(Key.LeftArrow);
            actions.Left.AddDefaultBinding(Key.A);
            actions.Right.AddDefaultBinding(Key.RightArrow);
            actions.Right.AddDefaultBinding(Key.D);
            actions.Up.AddDefaultBinding(Key.UpArrow);
            actions.Up.AddDefaultBinding(Key.W);
            actions.Down.AddDefaultBinding(Key.DownArrow);
            actions.Down.AddDefaultBinding(Key.S);
            actions.Back.AddDefaultBinding(Key.Escape);
            actions.Back.AddDefaultBinding(Key.Backspace);
            actions.Start.AddDefaultBinding(Key.Space);
            actions.Enter.AddDefaultBinding(Key.Return);
        }
        else
        {
            actions.Device = device;
            actions.Left.AddDefaultBinding(InputControlType.DPadLeft);
            actions.Left.AddDefaultBinding(InputControlType.LeftStickLeft);
            actions.Right.AddDefaultBinding(InputControlType.DPadRight);
            actions.Right.AddDefaultBinding(InputControlType.LeftStickRight);
            actions.Up.AddDefaultBinding(InputControlType.DPadUp);
            actions.Up.AddDefaultBinding(InputControlType.LeftStickUp);
            actions.Down.AddDefaultBinding(InputControlType.DPadDown);
            actions.Down.AddDefaultBinding(InputControlType.LeftStickDown);
            actions.Back.AddDefaultBinding(InputControlType.Action2);
            actions.Back.AddDefaultBinding(InputControlType.Back);
            actions.Start.AddDefaultBinding(InputControlType.Start);
            actions.Enter.AddDefaultBinding(InputControlType.Action1);
        }
        return actions;
    }
}
