/*
 * Sends multiplayer connection and session events to MultiplayerPrefsAndReporting, each tagged
 * with the real-time seconds since the last attempt or level load started. The Try methods and
 * LevelLoaded restart the timer and record the level, and the Photon callbacks then report how
 * joining, creating or quick-play matching went. State kept between calls decides which report is
 * sent and what it says: the level, whether a random join found no room, and whether a second
 * player has joined. One instance lives across scene loads, and later copies destroy themselves in
 * Awake.
 */
using UnityEngine;

public class NetworkAnalyticsHelper : MonoBehaviour
{
	private static NetworkAnalyticsHelper instance = null;
    
    private bool hasSomeoneJoinedCustom = false;
    private bool randomNoRoom = false;
    private LevelParams level;
    /// <summary>
    /// Before any StartTimer call, GetTime returns a large negative value.
    /// </summary>
    private float timer = float.MaxValue;
    
    public static NetworkAnalyticsHelper Instance
    {
		get 
        {
            if (instance == null) 
            {
                // Lazily finds an existing helper or creates one, then keeps it across scene
                // loads.
                instance = (NetworkAnalyticsHelper)FindObjectOfType(typeof(NetworkAnalyticsHelper));
                if (instance == null)
                {
                    instance = new GameObject("NetworkAnalyticsHelper").AddComponent<NetworkAnalyticsHelper>();
                }
                DontDestroyOnLoad(instance.gameObject);
            }
			return instance;
		}
    }

	void Awake()
    {
         // The first helper to wake becomes the instance; any other copy destroys its own
         // GameObject.
         if(instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if(instance != this) Destroy(gameObject);
	}

    // reporting functions.
    public void TryRandom(LevelParams backupLevel)
    {
        level = backupLevel;

        // Cleared so a new quick-play attempt counts as a join until OnPhotonRandomJoinFailed says
        // otherwise.
        randomNoRoom = false;

        StartTimer();
    }
    
    public void TryJoin()
    {
        StartTimer();
    }
    
    public void TryCreate()
    {
        StartTimer();
    }
    
    public void TryLoadLevel(LevelParams level)
    {
        this.level = level;

        StartTimer();
    }
    
    public void KickedForIdle()
    {
        MultiplayerPrefsAndReporting.kickedForIdle(PhotonNetwork.GetPing(), NetworkUtils.CurrentRegion, 
                                                        NetworkPlayer.MyInstance.avgPing, 
                                                        GetTime());
    }
    
    private void tryReportFirstPlayer()
    {
        // Fires once per loaded level, and only once the room holds more than one player;
        // LevelLoaded clears the flag again.
        if (!hasSomeoneJoinedCustom && PhotonNetwork.room != null && PhotonNetwork.room.playerCount > 1)
        {
            // Ping is sent as -1 when there is no local network player, and RoomName == null marks
            // a quick-play room.
            MultiplayerPrefsAndReporting.firstPersonJoinedRoomCreatedByMe(NetworkUtils.CurrentRegion, NetworkPlayer.MyInstance == null ? -1: NetworkPlayer.MyInstance.avgPing, GetTime(),
                                                level,
                                                MultiplayerGameConfig.RoomName == null,
                                                MultiplayerGameConfig.Private,
                                                MultiplayerGameConfig.TimeChallenge);
            hasSomeoneJoinedCustom = true;
        }
    }
    
    public void LevelLoaded()
    {
        // Cleared before the load report so the first-join report can fire for this level.
        hasSomeoneJoinedCustom = false;
        
        MultiplayerPrefsAndReporting.multiplayerLevelLoaded(NetworkUtils.CurrentRegion, PhotonNetwork.GetPing(),
                                                                GetTime(), 
                                                                level, 
                                                                MultiplayerGameConfig.RoomName == null,
                                                                MultiplayerGameConfig.RoomName == null ? randomNoRoom : MultiplayerGameConfig.Create,
                                                                MultiplayerGameConfig.Private,
                                                                MultiplayerGameConfig.TimeChallenge, 
                                                                PhotonNetwork.room == null? -1: PhotonNetwork.room.playerCount);
        
        // Covers the case where other players were already in the room when the level loaded.
        tryReportFirstPlayer();
        
        // Restarts the timer so the leave, idle-kick and first-join reports measure time since the
        // load.
        StartTimer();
    }
    
    public void LeaveLevel()
    {
        // Uses avgPing from the local network player.
        MultiplayerPrefsAndReporting.multiplayerLevelExit(NetworkUtils.CurrentRegion, 
                                                            NetworkPlayer.MyInstance.avgPing, 
                                                            GetTime(),
                                                            level, 
                                                            MultiplayerGameConfig.RoomName == null,
                                                            MultiplayerGameConfig.RoomName == null ? randomNoRoom : MultiplayerGameConfig.Create,
                                                            MultiplayerGameConfig.Private,
                                                            MultiplayerGameConfig.TimeChallenge,
                                                            hasSomeoneJoinedCustom, PhotonNetwork.room == null? -1: PhotonNetwork.room.playerCount);
    }
    
    #region callbacks
    
    /// <summary>
    /// Photon calls this when another player enters the room, which may be the first join to
    /// report.
    /// </summary>
    void OnPhotonPlayerConnected(PhotonPlayer player)
    {
        tryReportFirstPlayer();
    }
    
    void OnJoinedRoom() // trying to join custom or random
    {
        // The level comes from the room's custom property keyed C0, read as a string and looked up
        // by name.
        level = Levels.Instance.getLevelByString((string)PhotonNetwork.room.customProperties["C0"]);
        if (MultiplayerGameConfig.RoomName == null) // trying to join random
        {
            // randomNoRoom is set only by a failed random join, so here joining means the room
            // this player created.
            if (randomNoRoom) // created a room.
            {
                MultiplayerPrefsAndReporting.quickPlayClicked_OnCreateRoomSuccess(
                    PhotonNetwork.connectedAndReady, NetworkUtils.CurrentRegion, PhotonNetwork.GetPing(), NetworkUtils.Nickname, GetTime(), level, MultiplayerGameConfig.TimeChallenge);
            }
            else
            {
                MultiplayerPrefsAndReporting.quickPlayClicked_OnJoinRoomSuccess(
                    PhotonNetwork.connectedAndReady, NetworkUtils.CurrentRegion, PhotonNetwork.GetPing(), NetworkUtils.Nickname, GetTime(), 
                    PhotonNetwork.room == null ? -1: PhotonNetwork.room.playerCount, level);
            }
        }
        else // trying to join custom
        {
            if (MultiplayerGameConfig.Create)
            {
                MultiplayerPrefsAndReporting.createCustomGame_success(PhotonNetwork.connectedAndReady, NetworkUtils.CurrentRegion, PhotonNetwork.GetPing(), NetworkUtils.Nickname, MultiplayerGameConfig.RoomName, GetTime(), level);
            }
            else
            {
                MultiplayerPrefsAndReporting.joinCustomGame_success(PhotonNetwork.connectedAndReady, NetworkUtils.CurrentRegion, PhotonNetwork.GetPing(), NetworkUtils.Nickname, MultiplayerGameConfig.RoomName, GetTime());
            }
        }
    }
    
    void OnPhotonCreateRoomFailed(object[] codeAndMsg)
    {
        if (MultiplayerGameConfig.RoomName == null) // trying to join random
        {
            MultiplayerPrefsAndReporting.quickPlayClicked_OnCreateRoomFailed(
                PhotonNetwork.connectedAndReady, NetworkUtils.CurrentRegion, PhotonNetwork.GetPing(), NetworkUtils.Nickname, GetTime(), 
                level, MultiplayerGameConfig.TimeChallenge, 
                codeAndMsg[1].ToString(), int.Parse(codeAndMsg[0].ToString()));
        }
        else // trying to join custom
        {
            MultiplayerPrefsAndReporting.createCustomGame_error(PhotonNetwork.connectedAndReady, NetworkUtils.CurrentRegion, PhotonNetwork.GetPing(), 
                                                                NetworkUtils.Nickname, MultiplayerGameConfig.RoomName, GetTime(),
                codeAndMsg[1].ToString(), int.Parse(codeAndMsg[0].ToString()));
        }
    }
    
    void OnPhotonJoinRoomFailed(object[] codeAndMsg)
    {
        // Sent for any failed join by name.
        MultiplayerPrefsAndReporting.joinCustomGame_error(PhotonNetwork.connectedAndReady, NetworkUtils.CurrentRegion, PhotonNetwork.GetPing(),
                                                            NetworkUtils.Nickname, MultiplayerGameConfig.RoomName, GetTime(),
            codeAndMsg[1].ToString(), int.Parse(codeAndMsg[0].ToString()));
    }
    
    void OnPhotonRandomJoinFailed(object[] codeAndMsg)
    {
        // Setting this makes the next OnJoinedRoom and LevelLoaded report a created room; the
        // timer keeps running from the first try.
        randomNoRoom = true;
        
        MultiplayerPrefsAndReporting.quickPlayClicked_OnJoinRoomFailed(PhotonNetwork.connectedAndReady, NetworkUtils.CurrentRegion, PhotonNetwork.GetPing(), 
            NetworkUtils.Nickname, GetTime(), codeAndMsg[1].ToString(), int.Parse(codeAndMsg[0].ToString()));
        
        // Reports both the failed random join and the room-creation attempt that follows it.
        MultiplayerPrefsAndReporting.quickPlayClicked_tryToCreateRoom(PhotonNetwork.connectedAndReady, NetworkUtils.CurrentRegion, PhotonNetwork.GetPing(), 
                                                    NetworkUtils.Nickname, GetTime(),level, MultiplayerGameConfig.TimeChallenge);
    }

    #endregion

    private void StartTimer()
    {
        // realtimeSinceStartup is not scaled by Time.timeScale, so pauses and slow motion do not
        // change the measured time.
        timer = Time.realtimeSinceStartup;
    }
    
    private float GetTime()
    {
        return Time.realtimeSinceStartup - timer;
    }
}
