using UnityEngine;

/// <summary>
/// The item bonuses the player holds; the weapons read them when they fire.
/// </summary>
public class PickupItemManager : MonoBehaviour
{
    public static PickupItemManager Instance;

    public bool betterAccuracy;
    public bool fasterAttack;

    void Awake()
    {
        // The first instance wins, and later ones never replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Takes every bonus away.
    /// </summary>
    public void Reset()
    {
        betterAccuracy = false;
        fasterAttack = false;
    }
}
