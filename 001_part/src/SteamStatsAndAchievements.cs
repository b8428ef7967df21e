using UnityEngine;
using Steamworks;


//-----------------------------------------------------------------------------
// Purpose: Displays Steam stats and achievements data
//-----------------------------------------------------------------------------
class SteamStatsAndAchievements : MonoBehaviour
{
	/// <summary>
	/// The member names are sent to Steam as API names through ToString(), so renaming one changes
	/// which Steam achievement it sets. The numeric values are never sent.
	/// </summary>
	private enum Achievement : int
	{
		ACH_FIND_VICTIM_ONE = 0,
		ACH_FIND_VICTIM_TWO = 1,
		ACH_ACCESS_SECURITY_CAMERAS = 2,
		ACH_SEE_EVERY_NEWSPAPER = 3,
		ACH_GET_EVERY_NOTE = 4,
		ACH_WIN_GAME = 5,
		ACH_WIN_NO_MAP = 6,
		ACH_WIN_IN_TIME_LIMIT = 7,
		ACH_BEAT_TESSERACT = 8,
		ACH_WIN_WITH_TESSERACT = 9,
	};

	/// <summary>
	/// Local copy of one achievement. m_bAchieved is filled from Steam when stats arrive and is set
	/// again on unlock, so Update skips it afterwards.
	/// </summary>
	private class Achievement_t
	{
		public Achievement m_eAchievementID;
		public string m_strName;
		public string m_strDescription;
		public bool m_bAchieved;

		/// <summary>
		/// Creates an Achievement. You must also mirror the data provided here in https://partner.steamgames.com/apps/achievements/yourappid
		/// </summary>
		/// <param name="achievement">The "API Name Progress Stat" used to uniquely identify the achievement.</param>
		/// <param name="name">The "Display Name" that will be shown to players in game and on the Steam Community.</param>
		/// <param name="desc">The "Description" that will be shown to players in game and on the Steam Community.</param>
		public Achievement_t(Achievement achievementID, string name, string desc)
		{
			m_eAchievementID = achievementID;
			m_strName = name;
			m_strDescription = desc;
			m_bAchieved = false;
		}
	};

	// Our GameID
	private CGameID m_GameID;

	// Did we get the stats from Steam?
	private bool m_bRequestedStats;
	private bool m_bStatsValid;

	// Should we store stats this frame?
	private bool m_bStoreStats;

	// Current Stat details

	private float m_flGameFeetTraveled;
	private float m_ulTickCountGameStart;
	private double m_flGameDurationSeconds;

	private int m_nTotalGamesPlayed;
	private int m_nTotalNumWins;
	private float m_flTotalFeetTraveled;
	private float m_flMaxFeetTraveled;
	private float m_flBestTime;

	public Achievements script;
	public PickUpCharacter script2;

	public GameObject player;

	// call this once
	private bool hasCallPlay = false;

	/// <summary>
	/// Distance for the current session only. It feeds MaxFeetTraveled and is zeroed when level 2
	/// loads, while m_flTotalFeetTraveled keeps adding up.
	/// </summary>
	private float totalGameFeet = 0;

	// leaderboard switch
	private int leaderboard = 0;


	// Leaderboard data
	private SteamLeaderboard_t m_SteamLeaderboard;
	private SteamLeaderboardEntries_t m_SteamLeaderboardEntries;

	// Leaderboard Results/Uploaded
	private CallResult<LeaderboardFindResult_t> LeaderboardFindResult;
	private CallResult<LeaderboardScoresDownloaded_t> LeaderboardScoresDownloaded;
	private CallResult<LeaderboardScoreUploaded_t> LeaderboardScoreUploaded;

	// Steam Callbacks
	protected Callback<UserStatsReceived_t> m_UserStatsReceived;
	protected Callback<UserStatsStored_t> m_UserStatsStored;
	protected Callback<UserAchievementStored_t> m_UserAchievementStored;

	// Achievements
	private Achievement_t[] m_Achievements = new Achievement_t[] {
		new Achievement_t(Achievement.ACH_FIND_VICTIM_ONE, "Victim Number 1", ""),
		new Achievement_t(Achievement.ACH_FIND_VICTIM_TWO, "Victim Number 2", ""),
		new Achievement_t(Achievement.ACH_ACCESS_SECURITY_CAMERAS, "Security Guard", ""),
		new Achievement_t(Achievement.ACH_SEE_EVERY_NEWSPAPER, "The Ridge Chronicle", ""),
		new Achievement_t(Achievement.ACH_GET_EVERY_NOTE, "Detective", ""),
		new Achievement_t(Achievement.ACH_WIN_GAME, "Deliverance", ""),
		new Achievement_t(Achievement.ACH_WIN_NO_MAP, "Blind", ""),
		new Achievement_t(Achievement.ACH_WIN_IN_TIME_LIMIT, "Speedrun", ""),
		new Achievement_t(Achievement.ACH_BEAT_TESSERACT, "Back to Reality", ""),
		new Achievement_t(Achievement.ACH_WIN_WITH_TESSERACT, "Expert", ""),
	};

	private void OnEnable()
	{
		if (!SteamManager.Initialized)
			return;

		// Each CallResult fires once for the handle passed to Set, dispatched through
		// SteamAPI.RunCallbacks in Update.
		LeaderboardFindResult = CallResult<LeaderboardFindResult_t>.Create(OnLeaderboardFindResult);
		LeaderboardScoresDownloaded = CallResult<LeaderboardScoresDownloaded_t>.Create(OnLeaderboardScoresDownloaded);
		LeaderboardScoreUploaded = CallResult<LeaderboardScoreUploaded_t>.Create(OnLeaderboardScoreUploaded);

		// Cache the GameID for use in the Callbacks
		m_GameID = new CGameID(SteamUtils.GetAppID());

		m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
		m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
		m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);

		// These need to be reset to get the stats upon an Assembly reload in the Editor.
		m_bRequestedStats = false;
		m_bStatsValid = false;
	}
	void OnLevelWasLoaded(int level)
	{
		// Loading level 2 starts a new session. Stats are requested again, so Steam's stored
		// totals replace the local ones. One more game can be counted, the leaderboard chain
		// restarts at its first board, and distance is measured from the spawn point again.
		if (level == 2)
		{
      m_bRequestedStats = false;
			m_bStatsValid = false;
			m_bStoreStats = false;
			hasCallPlay = false;
			leaderboard = 0;
			lastX = -6.353816f; //associated with player spawn X
			lastZ = -0.07389714f; //associated with player spawn Z
      totalGameFeet = 0;
    }
	}

	/// <summary>
	/// Starting at the spawn point keeps the first frame from counting the distance from the world
	/// origin.
	/// </summary>
	float lastX = -6.353816f; //associated with player spawn X
	float lastZ = -0.07389714f; //associated with player spawn Z

	private void Update()
	{
		if (!SteamManager.Initialized)
			return;

		// This dispatches the Steam callbacks and call results handled below. Without it none of
		// them fire.
		SteamAPI.RunCallbacks();


		// The player is looked up by name every frame, so these references follow whichever object
		// has that name in the current scene.
		if (GameObject.Find("First Person Horror") != null)
		{
			player = GameObject.Find("First Person Horror");
			script = player.GetComponent<Achievements>();
			script2 = player.GetComponent<PickUpCharacter>();
		}

		if (!m_bRequestedStats)
		{
			// Is Steam Loaded? if no, can't get stats, done
			if (!SteamManager.Initialized)
			{
				m_bRequestedStats = true;
				return;
			}

			// If yes, request our stats
			bool bSuccess = SteamUserStats.RequestCurrentStats();

			// This function should only return false if we weren't logged in, and we already checked that.
			// But handle it being false again anyway, just ask again later.
			m_bRequestedStats = bSuccess;
		}

		// Nothing below runs until Steam has delivered stats, so local totals are never stored
		// before Steam's values have been loaded into them.
		if (!m_bStatsValid)
			return;

		// Evaluate achievements
		foreach (Achievement_t achievement in m_Achievements)
		{
			// Unlocked achievements are skipped, so each one is set at most once per stats load.
			if (achievement.m_bAchieved)
				continue;

			switch (achievement.m_eAchievementID)
			{
				case Achievement.ACH_FIND_VICTIM_ONE:
					// Each achievement follows a PlayerPrefs flag. Only the value 1 counts, and a
					// missing key reads as 0.
					if (PlayerPrefs.GetInt("victimnumber1") == 1)
					{
						UnlockAchievement(achievement);
          }
					break;
				case Achievement.ACH_FIND_VICTIM_TWO:
					if (PlayerPrefs.GetInt("victimnumber2") == 1)
					{
						UnlockAchievement(achievement);
					}
					break;
				case Achievement.ACH_ACCESS_SECURITY_CAMERAS:
					if (PlayerPrefs.GetInt("securityguard") == 1)
					{
						UnlockAchievement(achievement);
					}
					break;
				case Achievement.ACH_SEE_EVERY_NEWSPAPER:
					if (PlayerPrefs.GetInt("theridgechronicle") == 1)
					{
						UnlockAchievement(achievement);
					}
					break;
				case Achievement.ACH_GET_EVERY_NOTE:
					if (PlayerPrefs.GetInt("detective") == 1)
					{
						UnlockAchievement(achievement);
					}
					break;
				case Achievement.ACH_WIN_GAME:
					if (PlayerPrefs.GetInt("deliverance") == 1)
					{
						UnlockAchievement(achievement);
					}
					break;
				case Achievement.ACH_WIN_NO_MAP:
					if (PlayerPrefs.GetInt("blind") == 1)
					{
						UnlockAchievement(achievement);
					}
					break;
				case Achievement.ACH_WIN_IN_TIME_LIMIT:
					if (PlayerPrefs.GetInt("speedrun") == 1)
					{
						UnlockAchievement(achievement);
					}
					break;
				case Achievement.ACH_BEAT_TESSERACT:
					if (PlayerPrefs.GetInt("backtoreality") == 1)
					{
						UnlockAchievement(achievement);
					}
					break;
				case Achievement.ACH_WIN_WITH_TESSERACT:
					if (PlayerPrefs.GetInt("expert") == 1)
					{
						UnlockAchievement(achievement);
					}
					break;


			}

		}

		// Distance is measured before the end-of-game check, so the final frame's movement is
		// included in what gets stored.
		GetFeetStats();

		// game ends; until a scene holds the player there is no game to end
		if (hasCallPlay == false && script2 != null)
		{
			if (script2.dead == true)
			{
				GetPlayStats(false);
			}

			if (script2.endGame == true)
			{
				GetPlayStats(true);
			}
		}

		if (m_bStoreStats)
		{
			// already set any achievements in UnlockAchievement

			// set stats
			SteamUserStats.SetStat("NumGames", m_nTotalGamesPlayed);
			SteamUserStats.SetStat("NumWins", m_nTotalNumWins);
			SteamUserStats.SetStat("FeetTraveled", m_flTotalFeetTraveled);
			SteamUserStats.SetStat("MaxFeetTraveled", m_flMaxFeetTraveled);
			SteamUserStats.SetStat("BestTime", m_flBestTime);

			// Storing stats also starts the leaderboard chain. Each upload result asks for the
			// next board, in this order: Feet Traveled, Max Feet Traveled, Best Time, Number of
			// Games, Number of Wins, Win Percentage.
			SteamAPICall_t LeaderboardFindResultHandle = SteamUserStats.FindLeaderboard("Feet Traveled");
			LeaderboardFindResult.Set(LeaderboardFindResultHandle);

			bool bSuccess = SteamUserStats.StoreStats();
			// If this failed, we never sent anything to the server, try
			// again later.
			m_bStoreStats = !bSuccess;
		}



	}

	public void AddDistanceTraveled(float flDistance)
	{
		m_flGameFeetTraveled += flDistance;
	}




	/// <summary>
	/// Adds the straight-line distance on the X/Z plane since the last frame and ignores height.
	/// For example, a move from (0, 0) to (3, 4) adds 5.
	/// </summary>
	public void GetFeetStats()
	{
		if (player != null) {
			float game = Mathf.Sqrt(Mathf.Pow(player.transform.position.x - lastX, 2) + Mathf.Pow(player.transform.position.z - lastZ, 2));

			m_flTotalFeetTraveled += game;

			totalGameFeet += game;
			// The max holds the longest single session, since totalGameFeet restarts at 0 each
			// session.
			if (totalGameFeet > m_flMaxFeetTraveled)
			{
				m_flMaxFeetTraveled = totalGameFeet;
			}

			lastX = player.transform.position.x;
			lastZ = player.transform.position.z;

		}

	}

	/// <summary>
	/// Counts one finished game, and a win when win is true. Update stores the stats on its next
	/// pass.
	/// </summary>
	public void GetPlayStats(bool win)
	{
		m_nTotalGamesPlayed += 1;

		if (win)
		{
			m_nTotalNumWins += 1;
		}

		m_bStoreStats = true;

		hasCallPlay = true;
	}

	//-----------------------------------------------------------------------------
	// Purpose: Unlock this achievement
	//-----------------------------------------------------------------------------
	private void UnlockAchievement(Achievement_t achievement)
	{
		// This is set before the Steam calls so Update's loop skips the achievement on later
		// frames.
		achievement.m_bAchieved = true;

		// mark it down
		SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString());

		// Store stats
		SteamUserStats.StoreStats();
	}

	//-----------------------------------------------------------------------------
	// Purpose: We have stats data from Steam. It is authoritative, so update
	//			our data with those results now.
	//-----------------------------------------------------------------------------
	private void OnUserStatsReceived(UserStatsReceived_t pCallback)
	{
		if (!SteamManager.Initialized)
			return;

		// we may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			if (EResult.k_EResultOK == pCallback.m_eResult)
			{
				Debug.Log("Received stats and achievements from Steam\n");

				m_bStatsValid = true;


				// load achievements
				foreach (Achievement_t ach in m_Achievements)
				{
					// GetAchievement writes Steam's unlock state straight into m_bAchieved. When
					// it fails, the name and description keep their local values.
					bool ret = SteamUserStats.GetAchievement(ach.m_eAchievementID.ToString(), out ach.m_bAchieved);
					if (ret)
					{
						ach.m_strName = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "name");
						ach.m_strDescription = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "desc");
					}
					else
					{
						Debug.LogWarning("SteamUserStats.GetAchievement failed for Achievement " + ach.m_eAchievementID + "\nIs it registered in the Steam Partner site?");
					}
				}

				// Load stats
				SteamUserStats.GetStat("NumGames", out m_nTotalGamesPlayed);
				// Steam's values replace the local totals here, both on a fresh request and on the
				// reload after a failed validation.
				SteamUserStats.GetStat("NumWins", out m_nTotalNumWins);
				SteamUserStats.GetStat("FeetTraveled", out m_flTotalFeetTraveled);
				SteamUserStats.GetStat("MaxFeetTraveled", out m_flMaxFeetTraveled);
				SteamUserStats.GetStat("BestTime", out m_flBestTime);
			}
			else
			{
				Debug.Log("RequestStats - failed, " + pCallback.m_eResult);
			}
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: Our stats data was stored!
	//-----------------------------------------------------------------------------
	private void OnUserStatsStored(UserStatsStored_t pCallback)
	{
		// we may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			if (EResult.k_EResultOK == pCallback.m_eResult)
			{
				Debug.Log("StoreStats - success");
			}
			else if (EResult.k_EResultInvalidParam == pCallback.m_eResult)
			{
				// One or more stats we set broke a constraint. They've been reverted,
				// and we should re-iterate the values now to keep in sync.
				Debug.Log("StoreStats - some failed to validate");
				// Fake up a callback here so that we re-load the values.
				UserStatsReceived_t callback = new UserStatsReceived_t();
				// The callback is built with OK and this game's ID so it passes both checks in
				// OnUserStatsReceived.
				callback.m_eResult = EResult.k_EResultOK;
				callback.m_nGameID = (ulong)m_GameID;
				OnUserStatsReceived(callback);
			}
			else
			{
				Debug.Log("StoreStats - failed, " + pCallback.m_eResult);
			}
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: An achievement was stored
	//-----------------------------------------------------------------------------
	private void OnAchievementStored(UserAchievementStored_t pCallback)
	{
		// we may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			// A max progress of 0 marks a full unlock. Other values report progress toward one.
			if (0 == pCallback.m_nMaxProgress)
			{
				Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' unlocked!");
			}
			else
			{
				Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
			}
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: LeaderboardFindResult_t handler
	//-----------------------------------------------------------------------------
	void OnLeaderboardFindResult(LeaderboardFindResult_t pCallback, bool bIOFailure)
	{
		Debug.Log("[" + LeaderboardFindResult_t.k_iCallback +
					" - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);

		// If a board is not found, the chain stops, because only an upload result asks for the
		// next board.
		if (pCallback.m_bLeaderboardFound != 0)
		{
			m_SteamLeaderboard = pCallback.m_hSteamLeaderboard;

			// leaderboard selects which value goes on the board just found. It matches the name
			// requested at the same step.
			if (leaderboard == 0)
			{
				SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(m_SteamLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate, (int)m_flTotalFeetTraveled, null, 0);
				LeaderboardScoreUploaded.Set(hSteamAPICall);
			}
			else if (leaderboard == 1)
			{
				SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(m_SteamLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate, (int)m_flMaxFeetTraveled, null, 0);
				LeaderboardScoreUploaded.Set(hSteamAPICall);
			}
			else if (leaderboard == 2)
			{
				// Best time is read from PlayerPrefs, not from the Steam stat. The int cast drops
				// the fraction, so 312.8 becomes 312.
				m_flBestTime = PlayerPrefs.GetFloat("besttime");
				SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(m_SteamLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate, (int)m_flBestTime, null, 0);
				LeaderboardScoreUploaded.Set(hSteamAPICall);
			}
			else if (leaderboard == 3)
			{
				SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(m_SteamLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate, m_nTotalGamesPlayed, null, 0);
				LeaderboardScoreUploaded.Set(hSteamAPICall);
			}
			else if (leaderboard == 4)
			{
				SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(m_SteamLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate, m_nTotalNumWins, null, 0);
				LeaderboardScoreUploaded.Set(hSteamAPICall);
			}
			else if (leaderboard == 5)
			{
				// The integer division happens before the float conversion, so the result is
				// truncated. For example, 2 wins in 3 games gives 200 / 3 = 66.
				float win_pect = (m_nTotalNumWins * 100 / m_nTotalGamesPlayed);
				SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore(m_SteamLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate, (int)win_pect, null, 0);
				LeaderboardScoreUploaded.Set(hSteamAPICall);
			}


		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: LeaderboardScoresDownloaded_t callback
	//-----------------------------------------------------------------------------
	void OnLeaderboardScoresDownloaded(LeaderboardScoresDownloaded_t pCallback, bool bIOFailure)
	{
		m_SteamLeaderboardEntries = pCallback.m_hSteamLeaderboardEntries;
	}

	//-----------------------------------------------------------------------------
	// Purpose: LeaderboardScoreUploaded_t callback
	//-----------------------------------------------------------------------------
	void OnLeaderboardScoreUploaded(LeaderboardScoreUploaded_t pCallback, bool bIOFailure)
	{
		Debug.Log("[" + LeaderboardScoreUploaded_t.k_iCallback +
					" - LeaderboardScoreUploaded] - " + pCallback.m_bSuccess + " -- " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_nScore + " -- " + pCallback.m_bScoreChanged + " -- " + pCallback.m_nGlobalRankNew + " -- " + pCallback.m_nGlobalRankPrevious);

		// Each upload result requests the next board. The step counter moves on at the end of this
		// method.
		if (leaderboard == 0)
		{
			SteamAPICall_t LeaderboardFindResultHandle = SteamUserStats.FindLeaderboard("Max Feet Traveled");
			LeaderboardFindResult.Set(LeaderboardFindResultHandle);
		}
		else if (leaderboard == 1)
		{
			// A missing best-time key reads as 0, and in that case the Best Time board is skipped.
			if (PlayerPrefs.GetFloat("besttime") != 0f) {
				UnityEngine.Debug.Log("able");

				SteamAPICall_t LeaderboardFindResultHandle = SteamUserStats.FindLeaderboard("Best Time");
				LeaderboardFindResult.Set(LeaderboardFindResultHandle);
			}
			else
			{
				UnityEngine.Debug.Log("unable");

				SteamAPICall_t LeaderboardFindResultHandle = SteamUserStats.FindLeaderboard("Number of Games");
				LeaderboardFindResult.Set(LeaderboardFindResultHandle);
				// Skipping Best Time advances the counter twice, here and at the end, so the find
				// result for Number of Games arrives at step 3.
				leaderboard ++;
			}
		}
		else if (leaderboard == 2)
		{
			SteamAPICall_t LeaderboardFindResultHandle = SteamUserStats.FindLeaderboard("Number of Games");
			LeaderboardFindResult.Set(LeaderboardFindResultHandle);
		}
		else if (leaderboard == 3)
		{
			SteamAPICall_t LeaderboardFindResultHandle = SteamUserStats.FindLeaderboard("Number of Wins");
			LeaderboardFindResult.Set(LeaderboardFindResultHandle);
		}
		else if (leaderboard == 4)
		{
			SteamAPICall_t LeaderboardFindResultHandle = SteamUserStats.FindLeaderboard("Win Percentage");
			LeaderboardFindResult.Set(LeaderboardFindResultHandle);
		}


		// After the Win Percentage upload the counter reaches 6, and no further board is
		// requested.
		leaderboard++;
    }
}
