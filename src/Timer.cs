using UnityEngine;

/// <summary>
/// The clock of a Beat Your Score round. It counts down only while the current game mode is a Beat
/// Your Score one and it is not paused, stops at 0, and stores the time played meanwhile.
/// </summary>
public class Timer : MonoBehaviour
{
    public static Timer Instance;

    /// <summary>
    /// Length of a round in seconds; Reset starts from it.
    /// </summary>
    public float totalTimeBeatYourScore = 60f;
    /// <summary>
    /// Seconds left in the round.
    /// </summary>
    public float currentTotalTimeBeatYourScore;
    public bool isPaused;
    private float playedStoredTime;

    void Awake()
    {
        // The first instance wins, and later ones never replace it.
        if (Instance == null)
        {
            Instance = this;
        }
        currentTotalTimeBeatYourScore = totalTimeBeatYourScore;
    }

    void Update()
    {
        if (isPaused || currentTotalTimeBeatYourScore <= 0f)
        {
            return;
        }
        // A destroyed mode (its level is gone) compares equal to null.
        GameModeBase gameMode = GameModeManager.CurrentGameMode;
        if (gameMode == null || gameMode.GetGameModeType() != GameMode.BeatYourScore)
        {
            return;
        }
        // The last step is cut at 0, so the stored time never exceeds the round.
        float step = Mathf.Min(Time.deltaTime, currentTotalTimeBeatYourScore);
        currentTotalTimeBeatYourScore -= step;
        playedStoredTime += step;
    }

    public void Pause()
    {
        isPaused = true;
    }

    /// <summary>
    /// A full round again, running. The stored played time is kept.
    /// </summary>
    public void Reset()
    {
        currentTotalTimeBeatYourScore = totalTimeBeatYourScore;
        isPaused = false;
    }

    public void ResetTimeStored()
    {
        playedStoredTime = 0f;
    }

    /// <summary>
    /// Seconds the timer ran since the last ResetTimeStored.
    /// </summary>
    public float GetPlayedStoredTime()
    {
        return playedStoredTime;
    }
}
