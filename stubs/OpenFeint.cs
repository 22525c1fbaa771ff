// Stand-in for the OpenFeint iOS plugin for Unity (log-in, leaderboards, achievements, challenges,
// dashboards) and the game's in-app purchase calls that sit on the same class. This is not the maker's
// code: it was written from the game's calls alone. It signs nobody in but the host's log-in and sells
// nothing; scores, who follows whom and the challenges sent are only kept in memory, and every call is
// recorded in Calls. While the device is offline (iPhoneSettings.internetReachability) requests fail.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class OpenFeint
{
	public enum eChallengeResult { eChallengeResult_Complete, eChallengeResult_Declined }
	public enum eDashboardPage { User, Challenges, Achievements, Settings, News }
	public class ChallengeDefinition {}

	class Entry { public string Name; public long Score = long.MinValue; public string Text; }
	class Challenge { public string To; public object[] Values; }

	const int PageRows = 25;
	// OpenFeint's aggregate board: each player's best scores over the track boards, added up.
	const string GlobalBoard = "106664";
	static readonly Dictionary<string, List<Entry>> boards = new Dictionary<string, List<Entry>>();
	static readonly Dictionary<string, HashSet<string>> follows = new Dictionary<string, HashSet<string>>();
	static readonly List<Challenge> pendingChallenges = new List<Challenge>();
	static Challenge startedChallenge;
	static bool loggedIn;

	public static readonly List<string> Calls = new List<string>();
	public static event Action<string> OnUserLoggedIn;
	public static event Action<string, string> OnHighscoreResultReceived;
	public static event Action<bool> OnHighscoreRetrievalFailed;
	public static event Action<ChallengeDefinition> OnStartedChallenge;

	public static bool hasUserApprovedFeint { get; private set; }
	public static string localUserName { get; private set; } = string.Empty;
	public static string localUserID { get; private set; } = string.Empty;
	public static string getUserImageUrl { get; private set; } = string.Empty;
	public static int numberOfUnviewedChallengesAtLogin { get; private set; }
	public static int numberOfUnviewedMessagesAtLogin { get; private set; }
	public static int numberOfPendingFriendsAtLogin { get; private set; }

	// The player logs in, following each of the friends named.
	public static void LogInForTest(string playerName, params string[] friends)
	{
		loggedIn = true;
		hasUserApprovedFeint = true;
		localUserName = playerName ?? string.Empty;
		// The user ID here is made from the name alone with an FNV-1a hash and folded into
		// 100000000 to 999999999, so the same name always gets the same nine-digit ID; OpenFeint's
		// own IDs come from its servers, not from the name.
		uint hash = 2166136261;
		foreach (char c in localUserName) hash = unchecked((hash ^ c) * 16777619);
		localUserID = (hash % 900000000 + 100000000).ToString();
		getUserImageUrl = string.Empty;
		Following(localUserName).UnionWith(friends);
		numberOfUnviewedChallengesAtLogin = pendingChallenges.Count(c => c.To == localUserName);
		numberOfUnviewedMessagesAtLogin = 0;
		numberOfPendingFriendsAtLogin = follows.Count(f => f.Value.Contains(localUserName) && !Following(localUserName).Contains(f.Key));
		OnUserLoggedIn?.Invoke(localUserID);
	}

	public static void LogOutForTest()
	{
		loggedIn = hasUserApprovedFeint = false;
		localUserName = localUserID = getUserImageUrl = string.Empty;
		numberOfUnviewedChallengesAtLogin = numberOfUnviewedMessagesAtLogin = numberOfPendingFriendsAtLogin = 0;
	}

	public static void ResetForTest()
	{
		LogOutForTest();
		boards.Clear();
		follows.Clear();
		pendingChallenges.Clear();
		startedChallenge = null;
		ClearCallbacks();
		Calls.Clear();
	}

	static void Record(string name, params object[] args)
	{
		Calls.Add(name + "(" + string.Join(", ", args.Select(a => a is string[] s ? "[" + string.Join(", ", s) + "]" : Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");
	}

	static HashSet<string> Following(string playerName)
	{
		if (!follows.TryGetValue(playerName, out HashSet<string> friends)) follows[playerName] = friends = new HashSet<string>();
		return friends;
	}

	static Entry Mine(string leaderboardID)
	{
		if (!boards.TryGetValue(leaderboardID, out List<Entry> list)) boards[leaderboardID] = list = new List<Entry>();
		Entry mine = list.Find(e => e.Name == localUserName);
		if (mine == null) list.Add(mine = new Entry { Name = localUserName });
		return mine;
	}

	// Offline, a score request fails instead of answering.
	static bool Offline()
	{
		if (iPhoneSettings.internetReachability != iPhoneNetworkReachability.NotReachable) return false;
		OnHighscoreRetrievalFailed?.Invoke(false);
		return true;
	}

	static string Clean(string s) => s.Replace(',', ' ').Replace('%', ' ');

	static List<Entry> Ranked(string leaderboardID)
	{
		return boards.TryGetValue(leaderboardID ?? string.Empty, out List<Entry> list) ? list.OrderByDescending(e => e.Score).ToList() : new List<Entry>();
	}

	static void Answer(string leaderboardID, List<Entry> ranked, IEnumerable<Entry> rows)
	{
		string scores = string.Concat(rows.Select(e => Clean(e.Name) + "," + Clean(string.IsNullOrEmpty(e.Text) ? e.Score.ToString(CultureInfo.InvariantCulture) : e.Text) + "," + (ranked.IndexOf(e) + 1) + "%"));
		OnHighscoreResultReceived?.Invoke(scores, leaderboardID);
	}

	public static void SubmitHighScore(long score, string displayText, string leaderboardID)
	{
		Record(nameof(SubmitHighScore), score, displayText, leaderboardID);
		if (!loggedIn) return;
		string key = leaderboardID ?? string.Empty;
		Entry mine = Mine(key);
		if (score > mine.Score)
		{
			mine.Score = score;
			mine.Text = displayText;
		}
		if (key != GlobalBoard) Mine(GlobalBoard).Score = boards.Where(b => b.Key != GlobalBoard).SelectMany(b => b.Value).Where(e => e.Name == localUserName).Sum(e => e.Score);
	}

	public static void GetHighScoresForLoggedInUserWithPageSize(string leaderboardID, int pageSize)
	{
		Record(nameof(GetHighScoresForLoggedInUserWithPageSize), leaderboardID, pageSize);
		if (!loggedIn || Offline()) return;
		List<Entry> ranked = Ranked(leaderboardID);
		int size = pageSize > 0 && pageSize < PageRows ? pageSize : PageRows;
		int mine = ranked.FindIndex(e => e.Name == localUserName);
		Answer(leaderboardID, ranked, mine < 0 ? new List<Entry>() : ranked.Skip(mine / size * size).Take(size));
	}

	public static void GetHighScoreForLeaderboardID(string leaderboardID, int page, bool friendsOnly)
	{
		Record(nameof(GetHighScoreForLeaderboardID), leaderboardID, page, friendsOnly);
		if (!loggedIn || Offline()) return;
		List<Entry> ranked = Ranked(leaderboardID).Where(e => !friendsOnly || e.Name == localUserName || Following(localUserName).Contains(e.Name)).ToList();
		Answer(leaderboardID, ranked, ranked.Skip((Math.Max(page, 1) - 1) * PageRows).Take(PageRows));
	}

	public static void IsLocalUserFollowingAnyone(Action<bool, bool> callback)
	{
		Record(nameof(IsLocalUserFollowingAnyone));
		bool online = iPhoneSettings.internetReachability != iPhoneNetworkReachability.NotReachable;
		callback?.Invoke(online, online && Following(localUserName).Count > 0);
	}

	public static void ClearCallbacks()
	{
		Record(nameof(ClearCallbacks));
		OnUserLoggedIn = null;
		OnHighscoreResultReceived = null;
		OnHighscoreRetrievalFailed = null;
		OnStartedChallenge = null;
	}

	public static void UnlockAchievement(string achievementID) { Record(nameof(UnlockAchievement), achievementID); }
	public static void UpdateAchievement(string achievementID, float percentComplete, bool showNotification) { Record(nameof(UpdateAchievement), achievementID, percentComplete, showNotification); }
	public static void SubmitChallengeResult(eChallengeResult result, string message) { Record(nameof(SubmitChallengeResult), result, message); }
	public static void DisplayChallengeCompletedModalWithPlayerPrefs(eChallengeResult result, string message, string reChallengeText, string[] keys) { Record(nameof(DisplayChallengeCompletedModalWithPlayerPrefs), result, message, reChallengeText, keys); }

	// The challenge goes, with the values its keys hold now, to each player the sender follows.
	public static void DisplaySendChallengeModalWithPlayerPrefs(string challengeID, string text, string[] keys)
	{
		Record(nameof(DisplaySendChallengeModalWithPlayerPrefs), challengeID, text, keys);
		object[] values = keys.Select(k => PlayerPrefs.values.GetValueOrDefault(k)).ToArray();
		pendingChallenges.AddRange(Following(localUserName).Select(friend => new Challenge { To = friend, Values = values }));
	}

	// The started challenge's values, into the given keys in order.
	public static void GetChallengeDataToPlayerPrefs(string[] keys)
	{
		Record(nameof(GetChallengeDataToPlayerPrefs), (object)keys);
		if (startedChallenge == null) return;
		foreach ((string key, object value) in keys.Zip(startedChallenge.Values)) PlayerPrefs.values[key] = value;
	}

	public static void LaunchDashboard() { Record(nameof(LaunchDashboard)); }

	// On the challenges page the player accepts the oldest challenge sent to them, and it starts.
	public static void LaunchDashboard(eDashboardPage page)
	{
		Record(nameof(LaunchDashboard), page);
		Challenge oldest = loggedIn && page == eDashboardPage.Challenges ? pendingChallenges.Find(c => c.To == localUserName) : null;
		if (oldest == null) return;
		pendingChallenges.Remove(oldest);
		startedChallenge = oldest;
		OnStartedChallenge?.Invoke(new ChallengeDefinition());
	}
	public static void LaunchDashboardWithLeaderboardID(string leaderboardID) { Record(nameof(LaunchDashboardWithLeaderboardID), leaderboardID); }
	public static void PresentUserFeintApprovalModal() { Record(nameof(PresentUserFeintApprovalModal)); }

	public static void ObjectList() { Record(nameof(ObjectList)); }
	public static void BuyNewMarbles() { Record(nameof(BuyNewMarbles)); }
	public static void BuyNewLevels() { Record(nameof(BuyNewLevels)); }
	public static void BuyRefill() { Record(nameof(BuyRefill)); }
	public static void BuyMegaRefill() { Record(nameof(BuyMegaRefill)); }
	public static void BuyLightTank() { Record(nameof(BuyLightTank)); }
	public static void BuyMedTank() { Record(nameof(BuyMedTank)); }
	public static void BuyLargeTank() { Record(nameof(BuyLargeTank)); }
	public static void BuyMedTankUp() { Record(nameof(BuyMedTankUp)); }
	public static void BuyLargeTankUp() { Record(nameof(BuyLargeTankUp)); }
	public static void SayThanks() { Record(nameof(SayThanks)); }
	public static void RestorePurchase() { Record(nameof(RestorePurchase)); }
}
