using UnityEngine;

/// <summary>
/// Game modifiers, saved in PlayerPrefs.
/// </summary>
public class ModManager : MonoBehaviour
{
    public static ModManager Instance;

    void Awake()
    {
        // The first instance wins, and later ones never replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// 0 off: firing spends ammo. Any other value: ammo is never spent.
    /// </summary>
    public int IsInfiniteAmmo
    {
        get { return PlayerPrefs.GetInt("IsInfiniteAmmo", 0); }
        set { PlayerPrefs.SetInt("IsInfiniteAmmo", value); }
    }
}
