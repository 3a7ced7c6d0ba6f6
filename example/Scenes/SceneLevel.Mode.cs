// A level's game mode part: the level's mode under a GameModeManager, and the LevelManager with its level-completed message.
using UnityEngine;

public static partial class Scenes
{
    // Beat Your Score levels hold GameModeBeatYourScore; adventure levels hold GameModePlatformLeap, the XT ones GameModeUpWell.
    static partial void LevelMode(string name)
    {
        GameObject manager = Build.Add<GameModeManager>("GameModeManager").gameObject;
        if (name.Contains("BeatYourScore")) Build.Add<GameModeBeatYourScore>("GameModeBeatYourScore", manager);
        else if (name.StartsWith("XT")) Build.Add<GameModeUpWell>("GameModeUpWell", manager);
        else Build.Add<GameModePlatformLeap>("GameModePlatformLeap", manager);

        LevelManager level = Build.Add<LevelManager>("LevelManager");
        level.textLevelCompleted = Build.Text("TextLevelCompleted", "", level.gameObject);
        Build.Inactive(level.textLevelCompleted.gameObject);
    }
}
