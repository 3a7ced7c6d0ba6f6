using UnityEngine;

/// <summary>
/// Game-wide state that outlives scenes: the cartridge and mode being played, the local player and
/// the session flags the menus set.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum GameModeType
    {
        MSAdventure,
        GBAdventure,
        USAdventure,
        USBeatYourScore,
        XTAdventure,
        BEAdventure,
        BEBeatYourScore,
        DTAdventure,
        FPAdventure,
        TPAdventure,
        BROBeatYourScore
    }

    public enum GameModeCartridge
    {
        MS,
        GB,
        US,
        XT,
        DT,
        BE,
        FP,
        TP,
        BRO
    }

    public static GameManager Instance;

    public GameModeType gameModeType;
    public GameModeCartridge gameModeCartridge;
    /// <summary>
    /// The local player's hash code; the cameras find their player by it.
    /// </summary>
    public int hashCode;
    public bool isMobileVersion;
    /// <summary>
    /// Cleared by the main menu once the music starts, so it only starts once a session.
    /// </summary>
    public bool playMainMenuMusic = true;
    public bool canAttackPlayer = true;
    /// <summary>
    /// The character index chosen on a character select.
    /// </summary>
    public int characterType;
    public bool offlineMode;
    public bool wasBindedPlayerAction;
    public GameObject currentPlayerGO;

    void Awake()
    {
        // The first instance wins, and later ones never replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void UnPauseGame()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Erases every saved value: progress, statistics, locks and settings. Settings read their
    /// defaults again from then on.
    /// </summary>
    public void DeleteData()
    {
        PlayerPrefs.DeleteAll();
    }
}
