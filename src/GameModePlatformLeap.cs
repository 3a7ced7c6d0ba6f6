/*
 * Level mode where the master client counts objects tagged Player each frame. When none remain, it
 * shows the level-completed message, waits six seconds and calls LoadNextMap once. The Set and
 * Increase methods write Photon room custom properties, each only when the room already holds the
 * key.
 */
using ExitGames.Client.Photon;
using System.Collections;
using UnityEngine;

public class GameModePlatformLeap : GameModeBase
{
    private int playersLive;
    private bool loadNextMap;

    public override void OnSetup() { }

    public override void OnTearDown() { }

    public override GameMode GetGameModeType()
    {
        return GameMode.PlatformLeap;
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
            // The new count is this client's copy of the room value plus one; with TDE at 3 it
            // sends 4.
            customRoomProperties_TotalDeadEnemies_01[totalDeadEnemiesString] = (int)PhotonNetwork.room.customProperties[totalDeadEnemiesString] + 1;
        }
        PhotonNetwork.room.SetCustomProperties(customRoomProperties_TotalDeadEnemies_01);
    }

    public override bool IsRoundFinished()
    {
        // Other clients never update playersLive, so it keeps its default 0 and this returns true
        // there. The master check in Update keeps them from loading.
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
            // Zero players tagged Player counts as finished, which includes the case where none
            // have spawned yet.
            playersLive = GameObject.FindGameObjectsWithTag("Player").Length;
        }

        if (IsRoundFinished())
        {
            //Master load next map
            if (PhotonNetwork.isMasterClient && !loadNextMap)
            {
                // Never cleared in this class, so the next-map load is requested only once per
                // instance.
                loadNextMap = true;
                StartCoroutine(LoadNextMapCoroutine());
            }
        }
    }

    IEnumerator LoadNextMapCoroutine()
    {
        LevelManager.Instance.ShowMessageLevelCompleted();
        // Six seconds for the message to show before the map changes.
        yield return new WaitForSeconds(6.0f);
        LoadNextMap();
    }
}
