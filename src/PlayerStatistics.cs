using UnityEngine;

/// <summary>
/// Saved player statistics. The score of the round being played counts enemies killed; at the end
/// of a round UpdatePersonalBestScore keeps it as the personal best when it is higher.
/// </summary>
public class PlayerStatistics : MonoBehaviour
{
    public static PlayerStatistics Instance;

    /// <summary>
    /// The round's score, one a killed enemy. Not saved.
    /// </summary>
    public int score;

    void Awake()
    {
        // The first instance wins, and later ones never replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void IncreaseScore()
    {
        score++;
    }

    public void ResetScore()
    {
        score = 0;
    }

    public void UpdatePersonalBestScore()
    {
        if (score > GetPersonalBestScore())
        {
            PlayerPrefs.SetInt("PersonalBestScore", score);
        }
    }

    public int GetPersonalBestScore()
    {
        return PlayerPrefs.GetInt("PersonalBestScore", 0);
    }

    public void IncreaseTotalTimePlayed(float seconds)
    {
        PlayerPrefs.SetFloat("TotalTimePlayed", PlayerPrefs.GetFloat("TotalTimePlayed", 0f) + seconds);
    }

    public void IncreaseNumberDeaths()
    {
        PlayerPrefs.SetInt("NumberDeaths", PlayerPrefs.GetInt("NumberDeaths", 0) + 1);
    }
}
