using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-wide messages. The level-completed message is textLevelCompleted, hidden until shown.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;

    public Text textLevelCompleted;
    public string messageLevelCompleted = "LEVEL COMPLETED";

    void Awake()
    {
        // The first instance wins, and later ones never replace it. A destroyed one (its level is
        // gone) counts as none, so the next level's takes over.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void ShowMessageLevelCompleted()
    {
        textLevelCompleted.text = messageLevelCompleted;
        textLevelCompleted.gameObject.SetActive(true);
    }
}
