using UnityEngine;

/// <summary>
/// Sits in each level scene with the level's game mode on it or on a child, and makes that mode
/// the current one for as long as the level lives.
/// </summary>
public class GameModeManager : MonoBehaviour
{
    public static GameModeBase CurrentGameMode;

    private GameModeBase gameMode;

    void Start()
    {
        gameMode = GetComponentInChildren<GameModeBase>();
        if (gameMode != null)
        {
            CurrentGameMode = gameMode;
            gameMode.OnSetup();
        }
    }

    /// <summary>
    /// References are compared as plain objects, because on a scene change the mode may already
    /// count as destroyed (equal to null) here.
    /// </summary>
    void OnDestroy()
    {
        if ((object)gameMode != null && ReferenceEquals(CurrentGameMode, gameMode))
        {
            gameMode.OnTearDown();
            CurrentGameMode = null;
        }
    }
}
