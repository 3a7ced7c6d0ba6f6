using UnityEngine;

/// <summary>
/// Beat 'em up player. joystickGO is its on-screen joystick on mobile, an object apart from the
/// player that the main menu removes with it.
/// </summary>
public class PlayerControllerBeatEmUp : PlayerController
{
    public GameObject joystickGO;
}
