using System.Collections.Generic;
using InControl;
using UnityEngine;

/// <summary>
/// The local players: their input and choices, the local player object made for a level, and the
/// round flags the game modes read.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public static PlayerManager Instance;

    public List<PlayerManagerPlayer> players = new List<PlayerManagerPlayer>();
    public bool isRoundFinished;
    /// <summary>
    /// Set once the local player made by CreateLocalPlayer is gone.
    /// </summary>
    public bool isAllPlayersDead;
    private bool localPlayerCreated;

    void Awake()
    {
        // The first instance wins, and later ones never replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Update()
    {
        // A destroyed player object compares equal to null.
        if (localPlayerCreated && GameManager.Instance.currentPlayerGO == null)
        {
            isAllPlayersDead = true;
        }
    }

    /// <summary>
    /// Clears the round: its flags and its score. The players list is kept.
    /// </summary>
    public void Reset()
    {
        isRoundFinished = false;
        isAllPlayersDead = false;
        localPlayerCreated = false;
        if (PlayerStatistics.Instance != null)
        {
            PlayerStatistics.Instance.ResetScore();
        }
    }

    /// <summary>
    /// Adds a player whose actions read this device; null is the keyboard.
    /// </summary>
    public void CreatePlayer(InputDevice inputDevice)
    {
        PlayerManagerPlayer player = new PlayerManagerPlayer();
        player.playerActions = PlayerActions.CreateWithDefaultBindings(inputDevice);
        players.Add(player);
    }

    /// <summary>
    /// Makes the local player object through Photon (the third-person one for the TP cartridge, else
    /// the top-down one), kept across scenes. Outside a room Photon makes nothing and the callers
    /// try again.
    /// </summary>
    public void CreateLocalPlayer(Team team)
    {
        string prefabName = "PlayerTopDown";
        if (GameManager.Instance.gameModeCartridge == GameManager.GameModeCartridge.TP)
        {
            prefabName = "PlayerThirdPersonShooter";
        }

        GameObject player = PhotonNetwork.Instantiate(prefabName, Vector3.zero, Quaternion.identity, 0);
        if (player == null)
        {
            return;
        }
        DontDestroyOnLoad(player);

        GameManager.Instance.currentPlayerGO = player;
        GameManager.Instance.hashCode = player.GetHashCode();
        PlayerController playerController = player.GetComponent<PlayerController>();
        if (playerController != null)
        {
            playerController.hashCode = GameManager.Instance.hashCode;
        }

        localPlayerCreated = true;
        isAllPlayersDead = false;
    }
}
