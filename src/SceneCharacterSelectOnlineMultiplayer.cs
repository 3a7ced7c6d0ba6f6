/*
 * Runs the online multiplayer character-select screen in the same way as the local one, with no
 * mobile buttons. Each frame it shows one slot per joined player and passes that player's input
 * actions to the matching slot. It starts the game once, after some input, when every player has
 * confirmed. BtnPlay shows the wait overlay and connects before LoadLevel chooses a scene.
 * Offline, the scene depends on the game mode, and some modes load through a coroutine that
 * reports percentage progress; otherwise the scene comes from the map queue.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneCharacterSelectOnlineMultiplayer : MonoBehaviour {

	/// <summary>
	/// ShowSlots indexes entries 0 to 3, so this array and the slot array need at least four
	/// entries, matched by index.
	/// </summary>
	public GameObject [] characterSlot;
	public SceneCharacterSelectOnlineMultiplayerSlot [] sceneCharacterSelectOnlineMultiplayerSlot;

	public GameObject foregroundPleaseWait;
	public Text textPercentageLoading;

	/// <summary>
	/// Raised and lowered by the slots as players confirm and cancel. Update compares it with the
	/// player count.
	/// </summary>
	public int numberSelectedCharacters = 0;
    /// <summary>
    /// Keeps BtnPlay to one call after the start condition first holds.
    /// </summary>
    public bool runnedBtnPlay = false;

	/// <summary>
	/// True until a slot accepts any input. Until then the overlay stays hidden and the start is
	/// blocked.
	/// </summary>
	public bool isFirstMovement = true;

	// Use this for initialization
	void Start () 
	{
        foregroundPleaseWait.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isFirstMovement == true) 
		{
			foregroundPleaseWait.SetActive (false);
		}

        ShowSlots();
        // Starts only when at least one player exists and all have confirmed. For example, 3
        // players with a count of 3 starts the game.
        if (isFirstMovement == false && PlayerManager.Instance.players.Count > 0 && 
            PlayerManager.Instance.players.Count == numberSelectedCharacters) 
        {
            if (runnedBtnPlay == false)
            {
                runnedBtnPlay = true;
                BtnPlay();
            }
        } 
        else 
        {
            // The overlay is hidden again whenever the start condition fails.
            foregroundPleaseWait.SetActive (false);
        }
	}
	
	private void ShowSlots () 
	{
        // Runs every frame, so players joining or leaving are reflected at once, and slot i gets
        // player i's input actions.
        for (int i = 0; i < PlayerManager.Instance.players.Count; i++) 
        {
			characterSlot [i].SetActive (true);

			sceneCharacterSelectOnlineMultiplayerSlot [i].playerActions = PlayerManager.Instance.players [i].playerActions;
		}

        // Hides the unused slots up to the fixed count of four.
        for (int i = PlayerManager.Instance.players.Count; i < 4; i++)
        {
			characterSlot [i].SetActive (false);
		}
	}

	public void BtnPlay () 
	{
        if (foregroundPleaseWait != null) 
        {
            foregroundPleaseWait.SetActive (true);
        }
        
        // GameManager's flag is set before Connect; LoadLevel then branches on
        // PhotonNetwork.offlineMode.
        GameManager.Instance.offlineMode = true;
        MultiplayerConnector.Instance.Connect();
        
        LoadLevel();
    }

	public void BtnBack () 
	{
        AudioManager.Instance.BtnClick();
        // The menu scene name is the cartridge enum name followed by "SceneMainMenu".
        SceneManager.LoadScene (GameManager.Instance.gameModeCartridge.ToString() + "SceneMainMenu");
    }
    
    private void LoadLevel()
    {
        // Offline, the local player is created before a scene is chosen by mode. Modes without a
        // case load nothing.
        if (PhotonNetwork.offlineMode)
        {
            PlayerManager.Instance.CreateLocalPlayer(Team.None);

            switch (GameManager.Instance.gameModeType)
            {
            case GameManager.GameModeType.MSAdventure:
                PhotonNetwork.LoadLevel ("MSSceneLevelAdventure1_1");
                break;
            case GameManager.GameModeType.GBAdventure:
                PhotonNetwork.LoadLevel ("GBSceneLevelAdventure1_1");
                break;
            case GameManager.GameModeType.USAdventure:
                PhotonNetwork.LoadLevel ("USSceneLevelAdventure1_1");
                break;
            case GameManager.GameModeType.USBeatYourScore:

                // The integer upper bound is exclusive, so this yields 0, 1 or 2, one of three
                // levels.
                switch (Random.RandomRange(0, 3))
                {
                case 0:
                    PhotonNetwork.LoadLevel ("USSceneLevelBeatYourScore1_1");
                    break;
                case 1:
                    PhotonNetwork.LoadLevel ("USSceneLevelBeatYourScore2_1");
                    break;
                case 2:
                    PhotonNetwork.LoadLevel ("USSceneLevelBeatYourScore3_1");
                    break;
                }

                break;
            case GameManager.GameModeType.XTAdventure:
                PhotonNetwork.LoadLevel ("XTSceneLevelAdventure1_1");
                break;
            case GameManager.GameModeType.BEAdventure:
                PhotonNetwork.LoadLevel ("BESceneLevelAdventure1_1");
                break;
            case GameManager.GameModeType.BEBeatYourScore:

                // With the exclusive upper bound this yields only 0 or 1, so the draw picks
                // between the first two variants.
                switch (Random.RandomRange(0, 2))
                {
                case 0:
                    StartCoroutine (AsynchronousLoad ("BESceneLevelBeatYourScore1_1"));
                    break;
                case 1:
                    StartCoroutine (AsynchronousLoad ("BESceneLevelBeatYourScore1_2"));
                    break;
                case 2:
                    StartCoroutine (AsynchronousLoad ("BESceneLevelBeatYourScore1_3"));
                    break;
                }

                break;
            case GameManager.GameModeType.DTAdventure:
                PhotonNetwork.LoadLevel ("DTSceneLevelAdventure1_1");
                break;
            case GameManager.GameModeType.FPAdventure:
                PhotonNetwork.LoadLevel ("FPSceneLevelAdventure1_1");
                break;
            case GameManager.GameModeType.TPAdventure:
                PhotonNetwork.LoadLevel ("TPSceneLevelAdventure1_1");
                break;
            case GameManager.GameModeType.BROBeatYourScore:
                PhotonNetwork.LoadLevel ("BROSceneLevelBeatYourScore1_1");
                break;
            }
        }
        else 
        {
            // An empty map queue makes the client leave the room without creating a player.
            MapQueueEntry levelToLoad = MapQueue.GetCurrentMap();
            if ( levelToLoad.Equals( MapQueueEntry.None ) )
            {
                PhotonNetwork.LeaveRoom();
                return;
            }
            PlayerManager.Instance.CreateLocalPlayer(Team.None);
            
            PhotonNetwork.LoadLevel(levelToLoad.Name);
        }
    }

    /// <summary>
    /// Prepares Photon for the level change and loads the scene asynchronously with activation held
    /// back. It waits until a local player object exists and updates the percentage text each
    /// frame.
    /// </summary>
    IEnumerator AsynchronousLoad (string scene) 
    {
	    yield return null;
        textPercentageLoading.text = "0%";

        // TAKEN FROM PhotonNetwork.LoadLevel

        PhotonNetwork.networkingPeer.SetLevelInPropsIfSynced(scene);
        // Pausing the message queue stops Photon from dispatching incoming messages during the
        // scene change.
        PhotonNetwork.isMessageQueueRunning = false;
        PhotonNetwork.networkingPeer.loadingLevelAndPausedNetwork = true;

        AsyncOperation operation = SceneManager.LoadSceneAsync (scene);
        // Held activation keeps the current scene and caps reported progress at 0.9.
        operation.allowSceneActivation = false;

        // Retries player creation every half second until GameManager holds the player object.
        while (GameManager.Instance.currentPlayerGO == null) 
        {
            PlayerManager.Instance.CreateLocalPlayer(Team.None);
            yield return new WaitForSeconds(0.5f);
        }

        while (!operation.isDone) 
        {
            // Scales Unity's 0 to 0.9 range onto 0 to 100 percent, e.g. 0.27 shows "30%".
            float progress = Mathf.Clamp01 (operation.progress / 0.9f);
            textPercentageLoading.text = (progress * 100).ToString ("F0") + "%";

            // Releases activation at the held point, after which isDone turns true and the loop
            // ends.
            if (operation.progress == 0.9f)
            {
                operation.allowSceneActivation = true;
            }
            
            yield return null;
        }
    }
}
