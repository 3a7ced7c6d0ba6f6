using UnityEngine;

/// <summary>
/// Player settings, each read from and written straight to PlayerPrefs under its own name.
/// Volumes and camera shake are percentages (0-100).
/// </summary>
public class SettingsManager : MonoBehaviour
{
    public static SettingsManager Instance;

    void Awake()
    {
        // The first instance wins, and later ones never replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public int MusicSourceVolume
    {
        get { return PlayerPrefs.GetInt("MusicSourceVolume", 100); }
        set { PlayerPrefs.SetInt("MusicSourceVolume", Mathf.Clamp(value, 0, 100)); }
    }

    public int SoundSourceVolume
    {
        get { return PlayerPrefs.GetInt("SoundSourceVolume", 100); }
        set { PlayerPrefs.SetInt("SoundSourceVolume", Mathf.Clamp(value, 0, 100)); }
    }

    public int AmbientSourceVolume
    {
        get { return PlayerPrefs.GetInt("AmbientSourceVolume", 100); }
        set { PlayerPrefs.SetInt("AmbientSourceVolume", Mathf.Clamp(value, 0, 100)); }
    }

    /// <summary>
    /// Scales every camera shake; 100 is the full shake, 0 none.
    /// </summary>
    public int CameraShake
    {
        get { return PlayerPrefs.GetInt("CameraShake", 100); }
        set { PlayerPrefs.SetInt("CameraShake", value); }
    }

    /// <summary>
    /// 0 is off, 1 on.
    /// </summary>
    public int LightEffectStyle
    {
        get { return PlayerPrefs.GetInt("LightEffectStyle", 1); }
        set { PlayerPrefs.SetInt("LightEffectStyle", value); }
    }

    /// <summary>
    /// 0 hides the character tooltips, 1 shows them.
    /// </summary>
    public int ShowCharacterSelectText
    {
        get { return PlayerPrefs.GetInt("ShowCharacterSelectText", 1); }
        set { PlayerPrefs.SetInt("ShowCharacterSelectText", value); }
    }

    /// <summary>
    /// 0 Easy, 1 Normal, 2 Hard.
    /// </summary>
    public int DifficultyLevels
    {
        get { return PlayerPrefs.GetInt("DifficultyLevels", 1); }
        set { PlayerPrefs.SetInt("DifficultyLevels", value); }
    }

    /// <summary>
    /// Presses left before the data is deleted: 3, 2, 1.
    /// </summary>
    public int DeleteData
    {
        get { return PlayerPrefs.GetInt("DeleteData", 3); }
        set { PlayerPrefs.SetInt("DeleteData", value); }
    }

    /// <summary>
    /// The zoom the first-person camera eases to; 6 is the platform camera's.
    /// </summary>
    public float OrthographicSizeAdventurePC
    {
        get { return PlayerPrefs.GetFloat("OrthographicSizeAdventurePC", 6f); }
        set { PlayerPrefs.SetFloat("OrthographicSizeAdventurePC", value); }
    }
}
