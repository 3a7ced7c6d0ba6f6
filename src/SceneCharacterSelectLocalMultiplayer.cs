/*
 * Runs the local multiplayer character-select screen. Each frame it shows one slot per joined
 * player and passes each slot that player's input actions. Once a player has given some input and
 * every joined player has confirmed a character, it starts the game, at most once. The slots
 * report back through numberSelectedCharacters and isFirstMovement on this object, and Update
 * reads both to decide when to call BtnPlay. BtnPlay shows the wait overlay and connects, then
 * LoadLevel picks the scene. Offline it chooses by game mode, some modes through a coroutine that
 * shows percentage progress; otherwise it takes the map queue's current entry.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneCharacterSelectLocalMultiplayer : MonoBehaviour {

	/// <summary>
	/// ShowSlots indexes entries 0 to 3, so this array needs at least four entries.
	/// sceneCharacterSelectLocalMultiplayerSlot must line up with it by index.
	/// </summary>
	public GameObject [] characterSlot;
	public SceneCharacterSelectLocalMultiplayerSlot [] sceneCharacterSelectLocalMultiplayerSlot;

	public GameObject foregroundPleaseWait;
	public Text textPercentageLoading;

	/// <summary>
	/// Slots add one when a player confirms and take one away when the player cancels. Update
	/// compares this count with the player count to decide when to start.
	/// </summary>
	public int numberSelectedCharacters = 0;
	/// <summary>
	/// Latch that keeps BtnPlay to a single call, because Update sees the all-selected condition
	/// again on every later frame.
	/// </summary>
	public bool runnedBtnPlay = false;

	/// <summary>
	/// Stays true until a slot accepts a move, colour change or confirm. While true the wait
	/// overlay is kept hidden and the automatic start is blocked.
	/// </summary>
	public bool isFirstMovement = true;

	public GameObject[] btnMobiles;

	// Use this for initialization
	void Start () 
	{
		foregroundPleaseWait.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isFirstMovement) 
		{
			foregroundPleaseWait.SetActive (false);
		}

		ShowSlots ();
		// The start needs at least one player, with every one confirmed. For example, 2 players
		// with a count of 2 starts the game; 2 players with a count of 1 keeps waiting.
		if (isFirstMovement == false && PlayerManager.Instance.players.Count > 0 &&
			PlayerManager.Instance.players.Count == numberSelectedCharacters) 
		{
			if (runnedBtnPlay == false) 
			{
				runnedBtnPlay = true;
				BtnPlay ();
			}
		} 
		else 
		{
			// Whenever the start condition fails, for example after a player cancels, the overlay
			// is hidden again.
			foregroundPleaseWait.SetActive (false);
		}
	}
	
	private void ShowSlots () 
	{
		// This runs every frame, so a change in the player list shows up at once. Slot i receives
		// the input actions of player i.
		for (int i = 0; i < PlayerManager.Instance.players.Count; i++) 
		{
			characterSlot [i].SetActive (true);

			sceneCharacterSelectLocalMultiplayerSlot [i].playerActions = PlayerManager.Instance.players [i].playerActions;
		}

		// Slots from the player count up to the fixed four are hidden, e.g. with 2 players, slots
		// 2 and 3.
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
		
		// The GameManager flag is set before Connect is called. LoadLevel then branches on
		// PhotonNetwork.offlineMode, not on this flag.
		GameManager.Instance.offlineMode = true;
		MultiplayerConnector.Instance.Connect();

		LoadLevel ();
	}	

	public void BtnBack () 
	{
		AudioManager.Instance.BtnClick();
		// The menu scene name is the cartridge enum name plus a suffix, e.g. US gives
		// "USSceneMainMenu".
		SceneManager.LoadScene (GameManager.Instance.gameModeCartridge.ToString() + "SceneMainMenu");
	}

	private void LoadLevel()
	{
		// Offline, the local player is created first and the scene is then chosen by game mode. A
		// mode with no case here loads nothing.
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
                
                // With integer arguments the upper bound is exclusive, so this yields 0, 1 or 2
                // and picks one of three levels with equal chance.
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

                // Yields 0 to 3, one of four variants. These load through the coroutine instead of
                // PhotonNetwork.LoadLevel so the percentage text can be updated.
                switch (Random.RandomRange(0, 4))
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
                case 3:
                    StartCoroutine (AsynchronousLoad ("BESceneLevelBeatYourScore1_4"));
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
			// Online, the scene comes from the map queue. If the queue has no current entry, the
			// client leaves the room and no local player is created.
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
    /// Prepares Photon for a level change, then loads the scene asynchronously with activation held
    /// back. It waits until a local player object exists, updating the percentage text each frame.
    /// </summary>
    IEnumerator AsynchronousLoad (string scene) 
    {
		yield return null;
        textPercentageLoading.text = "0%";

        // TAKEN FROM PhotonNetwork.LoadLevel

        PhotonNetwork.networkingPeer.SetLevelInPropsIfSynced(scene);
        // Pausing Photon's message queue stops incoming messages from being dispatched while
        // scenes change. The peer flag records that the network is paused for a level load.
        PhotonNetwork.isMessageQueueRunning = false;
        PhotonNetwork.networkingPeer.loadingLevelAndPausedNetwork = true;

        AsyncOperation operation = SceneManager.LoadSceneAsync (scene);
        // While activation is held, Unity keeps the current scene and stops reported progress at
        // 0.9.
        operation.allowSceneActivation = false;

		// Calls CreateLocalPlayer again every half second until GameManager holds a player object.
		// Only then does the loop below let the scene activate.
		while (GameManager.Instance.currentPlayerGO == null) 
		{
			PlayerManager.Instance.CreateLocalPlayer(Team.None);
			yield return new WaitForSeconds(0.5f);
		}

        while (!operation.isDone) 
        {
            // Dividing by 0.9 maps Unity's held range onto 0 to 1, e.g. progress 0.45 shows "50%"
            // and 0.9 shows "100%".
            float progress = Mathf.Clamp01 (operation.progress / 0.9f);
            textPercentageLoading.text = (progress * 100).ToString ("F0") + "%";

            // Once loading reaches the held point, activation is allowed. isDone then turns true
            // after the scene switch, which ends the loop.
            if (operation.progress == 0.9f)
            {
                operation.allowSceneActivation = true;
            }
            
            yield return null;
        }
    }

	/// <summary>
	/// Called from a slot's mobile BtnPlay, so the mobile controls disappear after a pick.
	/// </summary>
	public void DisableAllBtnMobiles () 
	{
		for (int i = 0; i < btnMobiles.Length; i++) {
			btnMobiles [i].SetActive (false);
		}
	}
}
