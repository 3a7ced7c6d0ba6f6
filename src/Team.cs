/// <summary>
/// The side a player is created on. The game only uses None.
/// </summary>
public enum Team
{
    None
}
