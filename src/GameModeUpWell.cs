/*
 * Mode whose round ends when the master client finds no objects tagged Player. It then shows the
 * level-completed message, waits six seconds and calls LoadNextMap, guarded so this starts once.
 * The setters and the dead-enemy counter update Photon room custom properties, and they write a
 * value only for keys the room already has.
 */
using ExitGames.Client.Photon;
using System.Collections;
using UnityEngine;

public class GameModeUpWell : GameModeBase
{
    private int playersLive;
    private bool loadNextMap;

    public override void OnSetup() { }

    public override void OnTearDown() { }

    public override GameMode GetGameModeType()
    {
        return GameMode.UpWell;
    }

    public void SetTotalCreatedEnemies(int totalCreatedEnemies)
    {
        string TotalCreatedEnemiesString = "TCE";
        Hashtable customRoomProperties_TotalCreatedEnemies_01 = new Hashtable();
        if (PhotonNetwork.room.customProperties.ContainsKey(TotalCreatedEnemiesString))
        {
            customRoomProperties_TotalCreatedEnemies_01[TotalCreatedEnemiesString] = totalCreatedEnemies;
        }
        PhotonNetwork.room.SetCustomProperties(customRoomProperties_TotalCreatedEnemies_01);
    }

    public void SetSeed(string seed)
    {
        string MapSeedString = "MS";
        Hashtable customRoomProperties_Seed_01 = new Hashtable();
        if (PhotonNetwork.room.customProperties.ContainsKey(MapSeedString))
        {
            // Left out of the sent table when MS is not yet a room property, so the call then
            // sends an empty table.
            customRoomProperties_Seed_01[MapSeedString] = seed;
        }
        PhotonNetwork.room.SetCustomProperties(customRoomProperties_Seed_01);
    }

    public void SetMapCreated(int mapCreated)
    {
        string MapCreatedString = "MC";
        Hashtable customRoomProperties_MapCreated_01 = new Hashtable();
        if (PhotonNetwork.room.customProperties.ContainsKey(MapCreatedString))
        {
            customRoomProperties_MapCreated_01[MapCreatedString] = mapCreated;
        }
        PhotonNetwork.room.SetCustomProperties(customRoomProperties_MapCreated_01);
    }

    public void IncreaseTotalDeadEnemies()
    {
        string totalDeadEnemiesString = "TDE";
        Hashtable customRoomProperties_TotalDeadEnemies_01 = new Hashtable();
        if (PhotonNetwork.room.customProperties.ContainsKey(totalDeadEnemiesString))
        {
            // Reads the count from this client's copy of the room properties and sends it plus
            // one, so 3 becomes 4.
            customRoomProperties_TotalDeadEnemies_01[totalDeadEnemiesString] = (int)PhotonNetwork.room.customProperties[totalDeadEnemiesString] + 1;
        }
        PhotonNetwork.room.SetCustomProperties(customRoomProperties_TotalDeadEnemies_01);
    }

    public override bool IsRoundFinished()
    {
        // Only the master fills playersLive; elsewhere it stays 0, so this is true on those
        // clients, and Update's master check stops them loading.
        return playersLive == 0;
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

        if (PhotonNetwork.isMasterClient)
        {
            // Counts spawned players each frame; a scene with none counts as finished.
            playersLive = GameObject.FindGameObjectsWithTag("Player").Length;
        }

        if (IsRoundFinished())
        {
            //Master load next map
            if (PhotonNetwork.isMasterClient && !loadNextMap)
            {
                // Not reset here, so the coroutine starts at most once per instance.
                loadNextMap = true;
                StartCoroutine(LoadNextMapCoroutine());
            }
        }
    }

    IEnumerator LoadNextMapCoroutine()
    {
        LevelManager.Instance.ShowMessageLevelCompleted();
        yield return new WaitForSeconds(6.0f);
        LoadNextMap();
    }
}
