/// <summary>
/// A level scene (<C>SceneLevel...): its view (camera, background, billboard), its game mode and
/// its combat objects. The player is not part of it: PlayerManager.CreateLocalPlayer makes it.
/// </summary>
public static partial class Scenes
{
    public static void SceneLevel(string name)
    {
        LevelView(name);
        LevelMode(name);
        LevelCombat(name);
    }

    static partial void LevelView(string name);
    static partial void LevelMode(string name);
    static partial void LevelCombat(string name);
}
