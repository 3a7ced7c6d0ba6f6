/*
 * Timed score mode. While it is the current mode, each Update checks whether the round timer has
 * run out and whether every player is dead. The master client then starts one coroutine that waits
 * a second, pauses the timer, records statistics, resets pickups and shows the matching canvas.
 * The loadNextMap flag lets only the first of the two outcomes run, and it is not cleared here, so
 * this happens once per instance. The Set methods write room custom properties through Photon.
 */
using ExitGames.Client.Photon;
using System.Collections;
using UnityEngine;

public class GameModeBeatYourScore : GameModeBase
{
    public const int TotalDeadEnemies = 0;

    private int enemiesLive;
    private bool loadNextMap;

    public override void OnSetup() { }

    public override void OnTearDown() { }

    public override GameMode GetGameModeType() { return GameMode.BeatYourScore; }

    private void Awake()
    {
        // Lets the master client's scene loads carry the other clients along.
        PhotonNetwork.automaticallySyncScene = true;
    }

    public void IncreaseTeamScore(Team team)
    {
    }

    public override bool IsRoundFinished()
    {
        bool finished = false;

        // Besides answering, this sets PlayerManager's isRoundFinished as a side effect each time
        // it is called with the timer at or below zero.
        if (Timer.Instance.currentTotalTimeBeatYourScore <= 0f)
        {
            finished = true;
            PlayerManager.Instance.isRoundFinished = true;
        }
        
        return finished;
    }

    public override bool IsAllPlayersDead()
    {
        return PlayerManager.Instance.isAllPlayersDead;
    }

    public override bool IsUsingTeams()
    {
        return true;
    }

    void Update()
    {
        if (GameModeManager.CurrentGameMode != this)
        {
            return;
        }

        if (IsRoundFinished())
        {
            // Only the master client runs the coroutine, so the statistics updates and canvas
            // shown by this class happen there only.
            if (PhotonNetwork.isMasterClient && !loadNextMap)
            {
                loadNextMap = true;
                StartCoroutine(SpawnHUDScoreRoundFinished());
            }
        }

        // Checked after the timer, so when both hold in one frame, the round-finished path wins
        // and the game-over path is skipped.
        if (IsAllPlayersDead())
        {
            if (PhotonNetwork.isMasterClient && !loadNextMap)
            {
                loadNextMap = true;
                StartCoroutine(SpawnHUDScoreGameOver());
            }
        }
    }

    private IEnumerator SpawnHUDScoreGameOver()
    {
        // The one-second wait delays the pause and the canvas after the game ends.
        yield return new WaitForSeconds(1.0f);
        Timer.Instance.Pause();
        PlayerStatistics.Instance.UpdatePersonalBestScore();
        PlayerStatistics.Instance.IncreaseTotalTimePlayed(Timer.Instance.GetPlayedStoredTime());
        PickupItemManager.Instance.Reset();

        ShowCanvasGameOver();
    }

    private void ShowCanvasGameOver()
    {
        // Only the BE cartridge shows a canvas, picking the mobile or PC prefab; US and BRO show
        // nothing.
        switch (GameManager.Instance.gameModeCartridge)
        {
            case GameManager.GameModeCartridge.US:
                {
                    break;
                }
            case GameManager.GameModeCartridge.BE:
                {
                    if (GameManager.Instance.isMobileVersion)
                    {
                        Instantiate(Resources.Load("BECanvasGameOverMobile"), Vector2.zero, Quaternion.identity);
                    }
                    else
                    {
                        Instantiate(Resources.Load("BECanvasGameOverPC"), Vector2.zero, Quaternion.identity);
                    }
                    break;
                }
            case GameManager.GameModeCartridge.BRO:
                {
                    break;
                }
        }
    }

    private IEnumerator SpawnHUDScoreRoundFinished()
    {
        yield return new WaitForSeconds(1.0f);
        Timer.Instance.Pause();
        // Unlike the game-over path, this one also counts a death.
        PlayerStatistics.Instance.IncreaseNumberDeaths();
        PlayerStatistics.Instance.UpdatePersonalBestScore();
        PlayerStatistics.Instance.IncreaseTotalTimePlayed(Timer.Instance.GetPlayedStoredTime());
        PickupItemManager.Instance.Reset();

        ShowCanvasRoundFinished();
    }

    private void ShowCanvasRoundFinished()
    {
        switch (GameManager.Instance.gameModeCartridge)
        {
            case GameManager.GameModeCartridge.US:
                {
                    break;
                }
            case GameManager.GameModeCartridge.BE:
                {
                    if (GameManager.Instance.isMobileVersion)
                    {
                        Instantiate(Resources.Load("BECanvasRoundFinishedMobile"), Vector2.zero, Quaternion.identity);
                    }
                    else
                    {
                        Instantiate(Resources.Load("BECanvasRoundFinishedPC"), Vector2.zero, Quaternion.identity);
                    }
                    break;
                }
            case GameManager.GameModeCartridge.BRO:
                {
                    break;
                }
        }
    }

    public void SetMapCreated(int mapCreated)
    {
        string MapCreatedString = "MC";
        Hashtable customRoomProperties_MapCreated_01 = new Hashtable();
        // The value is written only when the room already has the key; otherwise an empty table is
        // sent and the property is left unset.
        if (PhotonNetwork.room.customProperties.ContainsKey(MapCreatedString))
        {
            customRoomProperties_MapCreated_01[MapCreatedString] = mapCreated;
        }
        PhotonNetwork.room.SetCustomProperties(customRoomProperties_MapCreated_01);
    }

    public void SetTotalCreatedEnemies(int totalCreatedEnemies)
    {
        string TotalCreatedEnemiesString = "TCE";
        Hashtable customRoomProperties_TotalCreatedEnemies_01 = new Hashtable();
        // Same rule as SetMapCreated: the key must already exist in the room for the count to be
        // sent.
        if (PhotonNetwork.room.customProperties.ContainsKey(TotalCreatedEnemiesString))
        {
            customRoomProperties_TotalCreatedEnemies_01[TotalCreatedEnemiesString] = totalCreatedEnemies;
        }
        PhotonNetwork.room.SetCustomProperties(customRoomProperties_TotalCreatedEnemies_01);
    }
}
