using UnityEngine;

/// <summary>
/// One local player of PlayerManager.players: the input it reads and what it chose on a character
/// select.
/// </summary>
public class PlayerManagerPlayer
{
    public PlayerActions playerActions;
    /// <summary>
    /// Index of the chosen character.
    /// </summary>
    public int characterType;
    /// <summary>
    /// White, the art's own colour, until a colour is picked.
    /// </summary>
    public Color currentSelectedColor = Color.white;

    /// <summary>
    /// What the host's inspect prints of an entry.
    /// </summary>
    public override string ToString()
    {
        return "character " + characterType + " " + currentSelectedColor;
    }
}
