/// <summary>
/// The kind of play a map of the rotation is for. Its int value is what the room list's "C1"
/// property holds.
/// </summary>
public enum GameMode
{
    Adventure,
    BeatYourScore,
    PlatformLeap,
    UpWell
}
