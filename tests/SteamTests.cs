/*
 * Drives the game with scripted input from the Play harness and checks what reaches SteamServer:
 * the stats map, the ordered leaderboard uploads and their scores, the achievements and the log.
 * The constructor brings each test into the level through the menu. Some tests seed stats before
 * acting so that the derived values have known inputs.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

public class SteamTests : Play
{
	/// <summary>From the splash through the menu into the level, as a player gets there.</summary>
	public SteamTests() { Run("frames 700", "click Play", "frames 2"); }

	/// <summary>
	/// Returns -1 for a stat that was never stored, so a missing stat fails the assertion instead
	/// of passing as zero.
	/// </summary>
	static float Stat(string name) { return SteamServer.stats.TryGetValue(name, out float v) ? v : -1; }

	[Fact]
	public void ADeathStoresTheStatsAndUploadsTheBoardsInOrder()
	{
		Run("frames 10", "axis Horizontal -1", "frames 60", "axis Horizontal 0");
		Vector3 end = Find("First Person Horror").transform.position;
		// Distance on the ground plane only: y is left out, so height changes add nothing to the
		// expected feet.
		float feet = Mathf.Sqrt(Mathf.Pow(end.x - Scenes.spawn.x, 2) + Mathf.Pow(end.z - Scenes.spawn.z, 2));
		Run("touch NEWWALTERFINAL", "frames 20");
		Assert.Equal(1, Stat("NumGames"));
		Assert.Equal(0, Stat("NumWins"));
		Assert.Equal(feet, Stat("FeetTraveled"), 3);
		Assert.Equal(feet, Stat("MaxFeetTraveled"), 3);
		Assert.Equal(new[] { "Feet Traveled", "Max Feet Traveled", "Number of Games", "Number of Wins", "Win Percentage" }, SteamServer.boards);
		// The board gets the feet cast to int, which drops the fraction, so 12.8 feet uploads as
		// 12.
		Assert.Equal((int)feet, SteamServer.scores["Feet Traveled"]);
		Assert.Equal(1, SteamServer.scores["Number of Games"]);
		Assert.Equal(0, SteamServer.scores["Win Percentage"]);
		Assert.Contains("StoreStats - success", log);
	}

	[Fact]
	public void AnEscapeCountsAWinAndUploadsTheBestTimeAndATruncatedPercentage()
	{
		// Starting from 2 games and 1 win, the escape makes 3 games and 2 wins. That is 2 / 3 =
		// 66.67, and the board is expected to hold 66, not 67.
		SteamServer.stats["NumGames"] = 2;
		SteamServer.stats["NumWins"] = 1;
		Run("level 2", "frames 610");
		Escape();
		Run("frames 20");
		Assert.Equal(3, Stat("NumGames"));
		Assert.Equal(2, Stat("NumWins"));
		Assert.Equal(66, SteamServer.scores["Win Percentage"]);
		Assert.Equal(new[] { "Feet Traveled", "Max Feet Traveled", "Best Time", "Number of Games", "Number of Wins", "Win Percentage" }, SteamServer.boards);
		Assert.Equal((int)PlayerPrefs.GetFloat("besttime"), SteamServer.scores["Best Time"]);
	}

	[Fact]
	public void AnEarnedAchievementIsSetOnceAfterTheStatsArrive()
	{
		PlayerPrefs.SetInt("detective", 1);
		Run("frames 120");
		Assert.Contains("ACH_GET_EVERY_NOTE", SteamServer.achievements);
		Assert.Single(log, l => l == "Achievement 'ACH_GET_EVERY_NOTE' unlocked!");
		Assert.DoesNotContain("ACH_WIN_GAME", SteamServer.achievements);
		Assert.DoesNotContain(log, l => l.StartsWith("NullReferenceException"));
	}

	[Fact]
	public void CallbacksForOtherGamesAreIgnored()
	{
		Run("frames 5");
		// Both callbacks carry an id one past this game's, so handling them would log the name or
		// the failure text.
		SteamServer.Post(new UserAchievementStored_t { m_nGameID = SteamServer.appId + 1, m_rgchAchievementName = "OTHER" });
		SteamServer.Post(new UserStatsStored_t { m_nGameID = SteamServer.appId + 1, m_eResult = EResult.k_EResultInvalidParam });
		Run("frames 5");
		Assert.DoesNotContain(log, l => l.Contains("OTHER") || l.Contains("failed to validate"));
	}

	[Fact]
	public void LoadingTheLevelAgainStartsANewSessionFromTheSpawnPoint()
	{
		Run("frames 10", "axis Horizontal -1", "frames 60", "axis Horizontal 0", "touch NEWWALTERFINAL", "frames 20");
		float first = Stat("FeetTraveled");
		int received = log.Count(l => l.StartsWith("Received stats"));
		Run("level 2", "frames 10", "touch NEWWALTERFINAL", "frames 20");
		Assert.Equal(received + 1, log.Count(l => l.StartsWith("Received stats")));
		Assert.Equal(2, Stat("NumGames"));
		// The second death adds no distance, so both totals stay at the first run's value. This
		// holds only if the new session measures from the spawn point and not from where the first
		// run ended.
		Assert.Equal(first, Stat("FeetTraveled"), 3);
		Assert.Equal(first, Stat("MaxFeetTraveled"), 3);
	}
}
