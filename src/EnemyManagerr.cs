using UnityEngine;

/// <summary>
/// Enemy bookkeeping across levels. Enemies belong to the level scenes and go with them.
/// </summary>
public class EnemyManagerr : MonoBehaviour
{
    public static EnemyManagerr Instance;

    void Awake()
    {
        // The first instance wins, and later ones never replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Called by the main menu. Nothing of the enemies is kept across scenes, so there is nothing
    /// to clear.
    /// </summary>
    public void Reset()
    {
    }
}
