// Stand-in for the Steamworks.NET wrapper and the Steam client and servers: one local user, stats, achievements and leaderboards in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Steamworks
{
	public enum EResult { k_EResultOK = 1, k_EResultFail = 2, k_EResultInvalidParam = 8 }

	public enum ELeaderboardUploadScoreMethod
	{
		k_ELeaderboardUploadScoreMethodNone = 0,
		k_ELeaderboardUploadScoreMethodKeepBest = 1,
		k_ELeaderboardUploadScoreMethodForceUpdate = 2,
	}

	public struct AppId_t
	{
		public uint m_AppId;
		public AppId_t(uint value) { m_AppId = value; }
	}

	public struct CGameID
	{
		public ulong m_GameID;
		public CGameID(AppId_t appId) { m_GameID = appId.m_AppId; }
		public static explicit operator ulong(CGameID id) { return id.m_GameID; }
	}

	public struct SteamAPICall_t
	{
		public ulong m_SteamAPICall;
		public SteamAPICall_t(ulong value) { m_SteamAPICall = value; }
	}

	public struct SteamLeaderboard_t
	{
		public ulong m_SteamLeaderboard;
		public SteamLeaderboard_t(ulong value) { m_SteamLeaderboard = value; }
		public override string ToString() { return m_SteamLeaderboard.ToString(); }
	}

	public struct SteamLeaderboardEntries_t
	{
		public ulong m_SteamLeaderboardEntries;
	}

	public struct UserStatsReceived_t
	{
		public const int k_iCallback = 1101;
		public ulong m_nGameID;
		public EResult m_eResult;
	}

	public struct UserStatsStored_t
	{
		public const int k_iCallback = 1102;
		public ulong m_nGameID;
		public EResult m_eResult;
	}

	public struct UserAchievementStored_t
	{
		public const int k_iCallback = 1103;
		public ulong m_nGameID;
		public string m_rgchAchievementName;
		public uint m_nCurProgress;
		public uint m_nMaxProgress;
	}

	public struct LeaderboardFindResult_t
	{
		public const int k_iCallback = 1104;
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public byte m_bLeaderboardFound;
	}

	public struct LeaderboardScoresDownloaded_t
	{
		public const int k_iCallback = 1105;
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public SteamLeaderboardEntries_t m_hSteamLeaderboardEntries;
		public int m_cEntryCount;
	}

	public struct LeaderboardScoreUploaded_t
	{
		public const int k_iCallback = 1106;
		public byte m_bSuccess;
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public int m_nScore;
		public byte m_bScoreChanged;
		public int m_nGlobalRankNew;
		public int m_nGlobalRankPrevious;
	}

	/// <summary>A handler for results that Steam broadcasts.</summary>
	public class Callback<T>
	{
		public delegate void DispatchDelegate(T param);
		DispatchDelegate handler;

		public static Callback<T> Create(DispatchDelegate func)
		{
			var callback = new Callback<T> { handler = func };
			SteamServer.handlers.Add(result => { if (result is T t) callback.handler(t); });
			return callback;
		}
	}

	/// <summary>A handler for the result of one call, set by its handle.</summary>
	public class CallResult<T>
	{
		public delegate void APIDispatchDelegate(T param, bool bIOFailure);
		APIDispatchDelegate handler;
		ulong handle;

		public static CallResult<T> Create(APIDispatchDelegate func)
		{
			var callResult = new CallResult<T> { handler = func };
			SteamServer.callResults.Add((call, result) =>
			{
				// bIOFailure is always false here, whereas Steam passes true when a call's result
				// could not be delivered.
				if (callResult.handle == call && result is T t) { callResult.handle = 0; callResult.handler(t, false); }
			});
			return callResult;
		}

		public void Set(SteamAPICall_t hAPICall) { handle = hAPICall.m_SteamAPICall; }
	}

	public static class SteamAPI
	{
		/// <summary>
		/// Always true in this stub, whereas Steam's SteamAPI.Init returns false when it cannot
		/// start, for example when the Steam client is not running.
		/// </summary>
		public static bool Init() { return true; }

		/// <summary>Delivers the results queued before this call; what they queue waits for the next one.</summary>
		public static void RunCallbacks()
		{
			var due = SteamServer.queue.ToArray();
			SteamServer.queue.Clear();
			foreach (var item in due)
			{
				if (item.Key == 0) foreach (var handler in SteamServer.handlers.ToArray()) handler(item.Value);
				else foreach (var callResult in SteamServer.callResults.ToArray()) callResult(item.Key, item.Value);
			}
		}
	}

	public static class SteamUtils
	{
		public static AppId_t GetAppID() { return new AppId_t(SteamServer.appId); }
	}

	public static class SteamUserStats
	{
		static ulong GameId { get { return SteamServer.appId; } }

		public static bool RequestCurrentStats()
		{
			SteamServer.Post(new UserStatsReceived_t { m_nGameID = GameId, m_eResult = EResult.k_EResultOK });
			return true;
		}

		/// <summary>
		/// Any name succeeds here, and a stat never set reads as 0. Steam's GetStat and SetStat
		/// return false for a stat the app does not define.
		/// </summary>
		public static bool GetStat(string name, out int data) { data = (int)SteamServer.Stat(name); return true; }
		public static bool GetStat(string name, out float data) { data = SteamServer.Stat(name); return true; }
		public static bool SetStat(string name, int data) { SteamServer.pendingStats[name] = data; return true; }
		public static bool SetStat(string name, float data) { SteamServer.pendingStats[name] = data; return true; }

		public static bool GetAchievement(string name, out bool achieved)
		{
			achieved = SteamServer.achievements.Contains(name) || SteamServer.pendingAchievements.Contains(name);
			return true;
		}
		public static bool SetAchievement(string name) { SteamServer.pendingAchievements.Add(name); return true; }
		/// <summary>
		/// Always an empty string in this stub. Steam returns the achievement's attribute, such as
		/// its display name or description, for the keys it defines.
		/// </summary>
		public static string GetAchievementDisplayAttribute(string name, string key) { return ""; }

		/// <summary>Commits what was set since the last store; newly unlocked achievements are reported too.</summary>
		public static bool StoreStats()
		{
			foreach (var stat in SteamServer.pendingStats) SteamServer.stats[stat.Key] = stat.Value;
			SteamServer.pendingStats.Clear();
			foreach (string name in SteamServer.pendingAchievements.Where(n => SteamServer.achievements.Add(n)).ToList())
				SteamServer.Post(new UserAchievementStored_t { m_nGameID = GameId, m_rgchAchievementName = name });
			SteamServer.pendingAchievements.Clear();
			SteamServer.Post(new UserStatsStored_t { m_nGameID = GameId, m_eResult = EResult.k_EResultOK });
			return true;
		}

		/// <summary>Any name finds a board; a new name makes a new one.</summary>
		public static SteamAPICall_t FindLeaderboard(string name)
		{
			// Steam's FindLeaderboard reports m_bLeaderboardFound as 0 for a board that does not
			// exist, and only FindOrCreateLeaderboard makes one. Here every name is found, and an
			// unknown name is created.
			if (!SteamServer.boards.Contains(name)) SteamServer.boards.Add(name);
			var board = new SteamLeaderboard_t((ulong)SteamServer.boards.IndexOf(name) + 1);
			return SteamServer.Answer(new LeaderboardFindResult_t { m_hSteamLeaderboard = board, m_bLeaderboardFound = 1 });
		}

		public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t board, ELeaderboardUploadScoreMethod method, int score, int[] details, int detailsCount)
		{
			string name = SteamServer.boards[(int)board.m_SteamLeaderboard - 1];
			bool had = SteamServer.scores.TryGetValue(name, out int old);
			int kept = had && method == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest ? Math.Max(old, score) : score;
			SteamServer.scores[name] = kept;
			// Ranks are fixed values here and the details array is ignored, whereas Steam computes
			// global ranks and keeps the details with the score.
			return SteamServer.Answer(new LeaderboardScoreUploaded_t
			{
				m_bSuccess = 1, m_hSteamLeaderboard = board, m_nScore = score,
				m_bScoreChanged = (byte)(had && old == kept ? 0 : 1), m_nGlobalRankNew = 1, m_nGlobalRankPrevious = had ? 1 : 0,
			});
		}
	}

	/// <summary>
	/// The servers' side of the stand-in: what Steam holds for the local user, and the results
	/// waiting for the next SteamAPI.RunCallbacks.
	/// </summary>
	public static class SteamServer
	{
		public static uint appId = 100;
		public static readonly Dictionary<string, float> stats = new Dictionary<string, float>();
		public static readonly HashSet<string> achievements = new HashSet<string>();
		public static readonly List<string> boards = new List<string>();
		public static readonly Dictionary<string, int> scores = new Dictionary<string, int>();
		internal static readonly Dictionary<string, float> pendingStats = new Dictionary<string, float>();
		internal static readonly HashSet<string> pendingAchievements = new HashSet<string>();
		internal static readonly List<KeyValuePair<ulong, object>> queue = new List<KeyValuePair<ulong, object>>();
		internal static readonly List<Action<object>> handlers = new List<Action<object>>();
		internal static readonly List<Action<ulong, object>> callResults = new List<Action<ulong, object>>();
		static ulong lastCall;

		internal static float Stat(string name) { return stats.TryGetValue(name, out float v) ? v : 0; }
		internal static SteamAPICall_t Answer(object result)
		{
			queue.Add(new KeyValuePair<ulong, object>(++lastCall, result));
			return new SteamAPICall_t(lastCall);
		}

		/// <summary>Broadcasts a result to the registered callbacks on the next RunCallbacks, as Steam does.</summary>
		public static void Post(object result) { queue.Add(new KeyValuePair<ulong, object>(0, result)); }

		/// <summary>Forgets the user's data, the handlers and anything queued.</summary>
		public static void Reset()
		{
			stats.Clear(); achievements.Clear(); boards.Clear(); scores.Clear();
			pendingStats.Clear(); pendingAchievements.Clear(); queue.Clear(); handlers.Clear(); callResults.Clear();
		}
	}
}
