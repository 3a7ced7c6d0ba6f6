/*
 * Keeps twelve character lock flags as integers in PlayerPrefs, reached through a static Instance
 * that the first component to wake claims. No property keeps a value in the component: each one
 * reads or writes its own key on every access. A value set through one instance is therefore seen
 * by any other, and it outlasts the scene as long as PlayerPrefs keeps it.
 */
using UnityEngine;

/// <summary>
/// Which characters are locked, saved in PlayerPrefs under the property's name. 1 is locked; any
/// other value, and the default 0, unlocked (nothing in the game unlocks a character, so none
/// starts locked).
/// </summary>
public class PlayerLockedManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first PlayerLockedManager to run Awake; a later one leaves it pointing at that
    /// first one.
    /// </summary>
    public static PlayerLockedManager Instance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// The key string is what identifies the saved value, so changing it leaves the old value
    /// unread and the getter returns 0 for the new key. The setter stores any int without checking
    /// it.
    /// </summary>
    public int StatusCharacterLocked01
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked01", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked01", value); }
    }

    public int StatusCharacterLocked02
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked02", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked02", value); }
    }

    public int StatusCharacterLocked03
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked03", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked03", value); }
    }

    public int StatusCharacterLocked04
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked04", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked04", value); }
    }

    public int StatusCharacterLocked05
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked05", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked05", value); }
    }

    public int StatusCharacterLocked06
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked06", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked06", value); }
    }

    public int StatusCharacterLocked07
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked07", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked07", value); }
    }

    public int StatusCharacterLocked08
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked08", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked08", value); }
    }

    public int StatusCharacterLocked09
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked09", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked09", value); }
    }

    public int StatusCharacterLocked10
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked10", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked10", value); }
    }

    public int StatusCharacterLocked11
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked11", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked11", value); }
    }

    /// <summary>
    /// This is the last of the keys, numbered 01 to 12 with two digits each, so each key string
    /// matches its property name exactly.
    /// </summary>
    public int StatusCharacterLocked12
    {
        get { return PlayerPrefs.GetInt("StatusCharacterLocked12", 0); }
        set { PlayerPrefs.SetInt("StatusCharacterLocked12", value); }
    }
}
