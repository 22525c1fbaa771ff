/*
 * Persistent Unity component that holds the game's settings, device layout values, consumable
 * counts and leaderboard text in static fields that other scripts share. Start detects the device
 * and sets layout multipliers. It then either loads saved settings from PlayerPrefs or, on a first
 * run, writes defaults, and it derives tank capacity from purchase flags before subscribing to
 * OpenFeint login. The login handlers record the user and request scores, and the score callback
 * formats them into longString and shortString. Accelerometer calibration stores a rotation that
 * the Fix methods apply to later readings, and OnApplicationQuit writes settings back under the
 * keys Start reads.
 */
using System.Collections;
using UnityEngine;
using System;

[System.Serializable]
public class GameController : MonoBehaviour
{
	/// <summary>
	/// CameraTilt is the live flag, and CameraTiltBolInt is its 0/1 form for PlayerPrefs; Start
	/// converts the int to the bool on load and OnApplicationQuit converts it back.
	/// </summary>
	public static bool CameraTilt = true;
	public static int CameraTiltBolInt = 1;
	public static float Sensib = 30f;
	public static float Smoothing = 0f;
	public static float CamSensib = 20f;
	public static float BallMass = 20f;
	public static int PhysMat = 0;
	public static float CalibX = 0f;
	public static float CalibZ = 0f;
	public static float SoundLevel = 0.5f;
	public static float MusicLevel = 0.25f;
	public static float iOS = 4.2f;
	public static bool OFHasFriends = false;
	public static bool OFLoggedIn = false;
	public static bool OFReLoggedIn = false;
	public static bool OFApproved = false;
	public static bool ChallengeActive = false;
	public static int PlayerActualSpeed;
	public static int TotUnviewedChallenges = 0;
	public static int TotUnviewedMessages = 0;
	public static int TotPendingFriends = 0;
	public static string NewsUrl = "http://www.game-news.example/data/denews.txt";
	public static string OFplayername;
	public static string OFplayerID;
	public static int PlayerRank;
	public static string PlayerScore;
	public static int PlayerGlobalRank;
	public static int OFScoresMaxPages = 40;
	public static int numScorePage = 1;
	public static string UserImageUrl;
	public static string longString = "User is offline";
	public static string shortString = string.Empty;
	public static bool challengeLaunched = false;
	public static string firstOnActualTrackName;
	public static string firstOnActualTrackScore;
	public static bool hasStartedImgDownload = false;
	public static string[] incomingChallengeKeys = new string[4];
	public static string[] outgoingChallengeKeys = new string[4];
	/// <summary>
	/// Instance field, unlike most others here: it makes the following-check in MyUserLogInHandler
	/// run only once for this component.
	/// </summary>
	private bool OFSearchFriend = false;
	public static string ChallengeSender;
	public static Texture2D smartDeviceLoadPic;
	public static string myString;
	public static bool hasStartedGetChallenge;
	public static bool invertedZ = false;
	public static Quaternion calibrationQuaternion;
	public static bool invertedCTRLiPad = false;
	public static Matrix4x4 calibrationMatrix;
	public static bool oniPad = false;
	public static bool fourthGen = false;
	/// <summary>
	/// Vertical offset chosen in Start by device type and recomputed from multiph in
	/// TheUserLogInHandler.
	/// </summary>
	public static int loginOffset = 0;
	public static int ActualWorld = 0;
	public static int ActualLevel = 1;
	public static string[] WorldStrings = new string[6];
	public static int FirstLaunch = 0;
	public static int hasBoughtLitTank = 0;
	public static int hasBoughtMedTank = 0;
	public static int hasBoughtHiTank = 0;
	public static int lockScreenRotation = 0;
	public static int hAutoRefill = 1;
	public static int allowSmoothing = 0;
	public static int alwaysChooseBall = 1;
	public static int TotalHydrogen = 5000;
	public static int MaxHydrogen = 100000;
	public static int HydrogenLeft = 100;
	public static int hTankCapacity = 100;
	public static int numDjLeft = 5;
	public static int numAbLeft = 25;
	/// <summary>
	/// Per-instance layout multipliers set in Start: 1 by 1 on phones, 2.1333 by 2.4 on iPad, and 2
	/// by 2 on fourth-generation screens.
	/// </summary>
	public float multipw;
	public float multiph;
	public static float contentScaleFactor = 1f;
	public static string[] priceShopItems = new string[10];
	public static string[] titleShopItems = new string[10];
	public static string[] descrShopItems = new string[10];
	/// <summary>
	/// Eight rows of five names, the same shape as OFALcode, OFLBcode and pScore.
	/// </summary>
	public static string[][] altName = 
		new string[][] { new string[] { "Symmetry", "Choices", "Ice park", "Easypeezy", "Magnetic Fields" }, new string[] { "Where To?", "Urban",
		"Snow balls", "The Dragon", "Speed Lanes" }, new string[] { "Bonus Freak", "Parking Lot", "Northern", "Get Down", "Metro Station" }, new string[] { "Carousel", "The Jungle", "Winter Mills", "Tricky Slopes", "Elevators" }, new string[] { "Broken Road", "Traffic", "Harder and Harder", "Spiral Course", "Static Orbit" }, new string[] { "Dunes", "City Escape", "Snow Storm", "Great Wall", "Zero Gravity" }, new string[] { "Mellow Yellow", "Lot of Lots", "Extreme Challenge", "Cobra", "Pushing Aliens" }, new string[] { "Carousel Inferno", "Heavy Traffic", "Final Course", "Longest Trip", "Back on Earth" } };
	public static GameController AppInstance;
	public static string[][] OFAWcode = new string[][] { new string[] { "141013", "162973", "162983", "141023", "198594" } };
	public static string[][] OFALcode = 
		new string[][] { new string[] { "205703", "206343", "206423", "198614", "833362" }, new string[] { "205953", "206353", "206433", "198624", "833372" }, new string[] { "205993", "206363", "206443", "198634", "867142" }, new string[] { "206293", "206373", "206463", "198644", "867602" }, new string[] { "206303", "206383", "206473", "198654", "867612" }, new string[] { "206313", "206393", "206483", "198664", "867622" }, new string[] { "206323", "206403", "206493", "198674", "867632" }, new string[] { "206333", "206413", "206503", "198684", "867662" } };
	/// <summary>
	/// MyScoresResultHandler indexes this as [ActualLevel - 1][ActualWorld] to decide whether an
	/// incoming result belongs to the current track.
	/// </summary>
	public static string[][] OFLBcode = 
		new string[][] { new string[] { "117443", "126413", "177593", "116823", "644724" }, new string[] { "117463", "152713", "177603", "117373", "644734" }, new string[] { "117473", "152723", "177613", "117383", "645384" }, new string[] { "117483", "152733", "177623", "117393", "645394" }, new string[] { "117493", "152763", "177633", "117403", "645404" }, new string[] { "117503", "152803", "177643", "117413", "645414" }, new string[] { "117513", "152813", "177653", "117423", "645424" }, new string[] { "117523", "152823", "177663", "117433", "645434" } };
	public static int[][] pScore = 
		new int[][] { new int[] { 10000, 23000, 20000, 10000, 20000 }, new int[] { 20000, 30000, 10000, 10000, 30000 }, new int[] { 10000, 30000, 20000, 13000, 40000 }, new int[] { 13000, 30000, 33000, 13000, 43000 }, new int[] { 30000, 30000, 33000, 30000, 50000 }, new int[] { 33000, 33000, 40000, 20000, 40000 }, new int[] { 40000, 43000, 40000, 23000, 50000 }, new int[] { 23000, 43000, 50000, 33000, 60000 } };

	public void Awake()
	{
		// Keeps this component, and the OpenFeint handlers it subscribes, alive across scene
		// loads.
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	public void Start()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			contentScaleFactor = PlayerPrefs.GetFloat("MB_ScaleFactor", 1f);
			Debug.Log(iPhoneSettings.systemName + " " + iPhoneSettings.systemVersion);
			Debug.Log("device generation: " + iPhoneSettings.generation + " scaleFactor: " + contentScaleFactor);
			Debug.Log("screen width: " + Screen.width + " height: " + Screen.height);
			// A 960-pixel width marks fourthGen, and a first-generation iPad or a 1024-pixel width
			// marks oniPad.
			if (Screen.width == 960)
			{
				fourthGen = true;
			}
			if (iPhoneSettings.generation == iPhoneGeneration.iPad1Gen || Screen.width == 1024)
			{
				oniPad = true;
			}
			// Fixes the orientation to landscape left and disables every autorotation direction.
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
			iPhoneSettings.screenCanDarken = false;
			iPhoneKeyboard.autorotateToPortrait = false;
			iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
			iPhoneKeyboard.autorotateToLandscapeRight = false;
			iPhoneKeyboard.autorotateToLandscapeLeft = false;
		}
		// Placeholder shop text is written to PlayerPrefs and to the three arrays on every launch;
		// the count of ten matches the arrays' length.
		for (int i = 0; i < 10; i++)
		{
			string priceKey = "Item" + i + "Price";
			string titleKey = "Item" + i + "Title";
			string descrKey = "Item" + i + "Descr";
			PlayerPrefs.SetString(priceKey, "Price");
			PlayerPrefs.SetString(titleKey, "Network not reachable");
			PlayerPrefs.SetString(descrKey, "Can't connect to the iTunes Store, check your internet connection");
			priceShopItems[i] = "NA";
			titleShopItems[i] = "Network not reachable";
			descrShopItems[i] = "Can't connect to the iTunes Store, check your internet connection";
		}
		if (oniPad)
		{
			multipw = 2.1333f;
			multiph = 2.4f;
			loginOffset = -4;
		}
		else
		{
			multipw = 1f;
			multiph = 1f;
			loginOffset = -7;
		}
		// This check comes after the iPad branch, so fourthGen overrides those multipliers and
		// that offset.
		if (fourthGen)
		{
			multipw = 2f;
			multiph = 2f;
			loginOffset = -17;
		}
		WorldStrings[3] = "East";
		WorldStrings[0] = "South";
		WorldStrings[1] = "West";
		WorldStrings[2] = "North";
		WorldStrings[4] = "OuterSpace";
		WorldStrings[5] = "Tutorial";
		// GetInt returns 0 for a missing key, so a fresh install takes the else branch, which
		// stores defaults and sets FirstLaunch to 1.
		FirstLaunch = PlayerPrefs.GetInt("FirstLaunch");
		if (FirstLaunch == 1)
		{
			// These reads pass no default, so a missing key yields 0; they depend on the first-run
			// branch having stored each key.
			CamSensib = PlayerPrefs.GetFloat("CamSensi");
			// Sensit is the only key checked: if it is absent, 30 is stored and Sensib keeps its
			// current value.
			if (PlayerPrefs.HasKey("Sensit"))
			{
				Sensib = PlayerPrefs.GetFloat("Sensit", 30f);
			}
			else
			{
				PlayerPrefs.SetFloat("Sensit", 30f);
			}
			BallMass = PlayerPrefs.GetFloat("BallMass");
			Smoothing = PlayerPrefs.GetFloat("Smoothing");
			CameraTiltBolInt = PlayerPrefs.GetInt("CameraTiltBolInt");
			PhysMat = PlayerPrefs.GetInt("PhysMat");
			SoundLevel = PlayerPrefs.GetFloat("SoundLevel");
			MusicLevel = PlayerPrefs.GetFloat("MusicLevel");
			HydrogenLeft = PlayerPrefs.GetInt("NumSvL", 100);
			TotalHydrogen = PlayerPrefs.GetInt("NumTvL", 5000);
			numDjLeft = PlayerPrefs.GetInt("NumDsL", 5);
			numAbLeft = PlayerPrefs.GetInt("NumFaL", 25);
			// The value loaded here is replaced below by the tier derived from purchase flags.
			hTankCapacity = PlayerPrefs.GetInt("Sfxtc", 100);
			alwaysChooseBall = PlayerPrefs.GetInt("aCB", 1);
			allowSmoothing = PlayerPrefs.GetInt("aSM", 0);
			hAutoRefill = PlayerPrefs.GetInt("hAR", 1);
			// Any nonzero stored value turns camera tilt on.
			if (CameraTiltBolInt != 0)
			{
				CameraTilt = true;
			}
			else
			{
				CameraTilt = false;
			}
		}
		else
		{
			PlayerPrefs.SetFloat("CamSensi", CamSensib);
			PlayerPrefs.SetFloat("Sensit", Sensib);
			PlayerPrefs.SetFloat("BallMass", BallMass);
			PlayerPrefs.SetFloat("Smoothing", Smoothing);
			PlayerPrefs.SetInt("CameraTiltBolInt", CameraTiltBolInt);
			PlayerPrefs.SetInt("PhysMat", PhysMat);
			PlayerPrefs.SetFloat("SoundLevel", SoundLevel);
			PlayerPrefs.SetFloat("MusicLevel", MusicLevel);
			PlayerPrefs.SetInt("unlocked_Tutorial", 0);
			PlayerPrefs.SetInt("unlocked_East", 0);
			PlayerPrefs.SetInt("unlocked_South", 0);
			PlayerPrefs.SetInt("unlocked_West", 0);
			PlayerPrefs.SetInt("unlocked_North", 0);
			PlayerPrefs.SetInt("FirstLaunch", 1);
			PlayerPrefs.SetInt("HasFinishedTheGame", 0);
			PlayerPrefs.SetInt("HasCupShownUpOnce", 0);
			PlayerPrefs.SetInt("HasSuperJumpOnce", 0);
			PlayerPrefs.SetInt("HasBeenDrunkOnce", 0);
			PlayerPrefs.SetInt("aSM", 0);
			PlayerPrefs.SetInt("aCB", 1);
			PlayerPrefs.SetInt("hAR", 1);
			PlayerPrefs.SetInt("NumSvL", 100);
			PlayerPrefs.SetInt("NumDsL", 5);
			PlayerPrefs.SetInt("NumFaL", 25);
			PlayerPrefs.SetInt("NumTvL", 5000);
			PlayerPrefs.SetInt("Sfxtc", 100);
		}
		// The highest purchased tier wins: large gives 1000, medium 500 and small 200. Each tier
		// also requires isApplicationGenuine; otherwise capacity falls back to 100, whatever was
		// stored.
		if ((PlayerPrefs.GetInt("com.ExampleDeveloper.MadOBall3D.TankCapacityLarge") == 1 || PlayerPrefs.GetInt("com.ExampleDeveloper.MadOBall3D.TankCapacityLargeUp") == 1) && iPhoneUtils.isApplicationGenuine)
		{
			hTankCapacity = 1000;
		}
		else if ((PlayerPrefs.GetInt("com.ExampleDeveloper.MadOBall3D.TankCapacityMed") == 1 || PlayerPrefs.GetInt("com.ExampleDeveloper.MadOBall3D.TankCapacityMedUp") == 1) && iPhoneUtils.isApplicationGenuine)
		{
			hTankCapacity = 500;
		}
		else if (PlayerPrefs.GetInt("com.ExampleDeveloper.MadOBall3D.TankCapacityLit") == 1 && iPhoneUtils.isApplicationGenuine)
		{
			hTankCapacity = 200;
		}
		else
		{
			hTankCapacity = 100;
		}
		// Only MyUserLogInHandler is subscribed here, and it runs on each OpenFeint login.
		OpenFeint.OnUserLoggedIn += MyUserLogInHandler;
	}

	/// <summary>
	/// Parses '%'-separated entries, each "name,score,rank", into two aligned text columns:
	/// longString gets rank and name, and shortString gets the score. It also records the local
	/// player's rank and score and the rank-1 entry.
	/// </summary>
	public void MyScoresResultHandler(string scores, string leaderboardID)
	{
		// Null scores leave both strings as they were.
		if (scores != null)
		{
			string padding = null;
			Debug.Log("Scores Retrived for leaderboard:" + leaderboardID);
			// Only results for the current track's board or for "106664" are formatted; any other
			// ID shows "Downloading data...".
			if ((leaderboardID != null && leaderboardID == OFLBcode[ActualLevel - 1][ActualWorld]) || leaderboardID == "106664")
			{
				string[] scoreValues = new string[25];
				string[] playerNames = new string[25];
				string[] entries = new string[25];
				longString = string.Empty;
				shortString = string.Empty;
				entries = scores.Split("%"[0]);
				// The loop stops before the last segment, so text after the final '%' is skipped.
				for (int i = 0; i < entries.Length - 1; i++)
				{
					string[] fields = new string[2];
					string score = null;
					int rank = 0;
					fields = entries[i].Split(","[0]);
					playerNames[i] = fields[0];
					score = fields[1];
					scoreValues[i] = score;
					// int.Parse throws FormatException if the rank field is not an integer.
					rank = int.Parse(fields[2]);
					// Matches by display name; for "106664" it sets PlayerGlobalRank, and for
					// other boards PlayerRank and PlayerScore.
					if (playerNames[i] == OFplayername)
					{
						if (leaderboardID == "106664")
						{
							PlayerGlobalRank = rank;
						}
						else
						{
							PlayerRank = rank;
							PlayerScore = score;
						}
					}
					// Names become exactly 12 characters or 13 with "..": "abcdefghijklmn" (14)
					// becomes "abcdefghijk..", shorter names are padded with spaces, and
					// 12-character names are kept.
					if (playerNames[i].Length > 12)
					{
						string shortName = playerNames[i].Substring(0, 11);
						playerNames[i] = shortName;
						playerNames[i] = playerNames[i] + "..";
					}
					else if (playerNames[i].Length < 12)
					{
						for (int j = playerNames[i].Length; j < 12; j++)
						{
							playerNames[i] = playerNames[i] + " ";
						}
					}
					// This runs after shortening, so firstOnActualTrackName holds the padded or
					// truncated name.
					if (rank == 1)
					{
						firstOnActualTrackName = playerNames[i];
						firstOnActualTrackScore = scoreValues[i];
					}
					// Non-negative scores get a leading space so their digits line up with
					// negative scores' minus signs.
					if (scoreValues[i].Substring(0, 1) == "-")
					{
						shortString += scoreValues[i] + "\n";
					}
					else
					{
						shortString += " " + scoreValues[i] + "\n";
					}
					// Padding keeps names in one column: rank 7 gives "7.   name", 42 gives "42.
					// name", and 105 gives "105. name".
					if (rank < 10)
					{
						padding = "  ";
					}
					else if (rank < 100)
					{
						padding = " ";
					}
					else
					{
						padding = string.Empty;
					}
					longString = longString + rank + "." + padding + " " + playerNames[i] + "\n";
				}
				// Returning here skips the "Downloading data..." fallback below.
				return;
			}
			longString = "Downloading data...";
			shortString = string.Empty;
		}
	}

	/// <summary>
	/// The success argument is ignored; any failure replaces the list with a message and clears the
	/// score column.
	/// </summary>
	public void MyScoresFailedHandler(bool success)
	{
		longString = "Oops, Retrival failed";
		shortString = string.Empty;
		Debug.Log("Oops, Retrival failed");
	}

	/// <summary>
	/// Replaces the key array with five PlayerPrefs keys, asks OpenFeint to store challenge data
	/// under them, then flags ChallengeActive for other scripts.
	/// </summary>
	public void MyChallengeHandler(OpenFeint.ChallengeDefinition definition)
	{
		incomingChallengeKeys = new string[5]
		{
			"IncomingChallengeScore",
			"IncomingChallengeTime",
			"IncomingChallengeWorld",
			"IncomingChallengeLevel",
			"IncomingChallengeUser"
		};
		OpenFeint.GetChallengeDataToPlayerPrefs(incomingChallengeKeys);
		ChallengeSender = "oldversion user";
		ChallengeActive = true;
	}

	/// <summary>
	/// Always sets OFReLoggedIn. The loginOffset cast truncates toward zero: multiph 1 gives -7, 2
	/// gives -14, and 2.4 gives -16.
	/// </summary>
	public void TheUserLogInHandler(string userId)
	{
		OFLoggedIn = true;
		OFReLoggedIn = true;
		loginOffset = (int)(-7 * multiph);
		Debug.Log("User " + userId + " has now logged in.");
		OFplayername = OpenFeint.localUserName;
		OFplayerID = OpenFeint.localUserID;
		TotUnviewedChallenges = OpenFeint.numberOfUnviewedChallengesAtLogin;
		TotUnviewedMessages = OpenFeint.numberOfUnviewedMessagesAtLogin;
		TotPendingFriends = OpenFeint.numberOfPendingFriendsAtLogin;
		UserImageUrl = string.Empty;
		UserImageUrl = OpenFeint.getUserImageUrl;
		// Removing before adding leaves one subscription for each handler even when login repeats.
		OpenFeint.OnHighscoreResultReceived -= MyScoresResultHandler;
		OpenFeint.OnHighscoreRetrievalFailed -= MyScoresFailedHandler;
		OpenFeint.OnHighscoreResultReceived += MyScoresResultHandler;
		OpenFeint.OnHighscoreRetrievalFailed += MyScoresFailedHandler;
		// The result arrives in MyScoresResultHandler, which stores the player's rank for this ID
		// in PlayerGlobalRank.
		OpenFeint.GetHighScoresForLoggedInUserWithPageSize("106664", 0);
	}

	/// <summary>
	/// OFReLoggedIn is set only when the name differs from the previous one, which includes the
	/// first login, when the previous name is null.
	/// </summary>
	public void MyUserLogInHandler(string userId)
	{
		string previousName = null;
		previousName = OFplayername;
		// Cleared so an earlier rank is not shown before new results arrive.
		PlayerGlobalRank = 0;
		UserImageUrl = string.Empty;
		OFplayername = OpenFeint.localUserName;
		UserImageUrl = OpenFeint.getUserImageUrl;
		Debug.Log("imgurl:" + UserImageUrl);
		if (previousName != OFplayername)
		{
			OFReLoggedIn = true;
		}
		OFLoggedIn = true;
		Debug.Log("User " + OFplayername + "(" + userId + ") logged in.");
		OFplayerID = OpenFeint.localUserID;
		TotUnviewedChallenges = OpenFeint.numberOfUnviewedChallengesAtLogin;
		TotUnviewedMessages = OpenFeint.numberOfUnviewedMessagesAtLogin;
		TotPendingFriends = OpenFeint.numberOfPendingFriendsAtLogin;
		// Same unsubscribe-then-subscribe order as in TheUserLogInHandler, so repeated logins
		// don't stack handlers.
		OpenFeint.OnHighscoreResultReceived -= MyScoresResultHandler;
		OpenFeint.OnHighscoreRetrievalFailed -= MyScoresFailedHandler;
		OpenFeint.OnHighscoreResultReceived += MyScoresResultHandler;
		OpenFeint.OnHighscoreRetrievalFailed += MyScoresFailedHandler;
		OpenFeint.GetHighScoresForLoggedInUserWithPageSize("106664", 0);
		// The following-check runs on the first login only, and later logins skip it.
		if (!OFSearchFriend)
		{
			OpenFeint.IsLocalUserFollowingAnyone(MyFollowingResultHandler);
			OFSearchFriend = true;
		}
	}

	/// <summary>
	/// Only a successful check with at least one followed user sets OFHasFriends and subscribes
	/// MyChallengeHandler; failure and no-friends both clear the flag.
	/// </summary>
	public void MyFollowingResultHandler(bool success, bool isFollowingAnyone)
	{
		if (success)
		{
			if (isFollowingAnyone)
			{
				Debug.Log("Awesome! He has friends.");
				OFHasFriends = true;
				OpenFeint.OnStartedChallenge += MyChallengeHandler;
			}
			else
			{
				OFHasFriends = false;
				Debug.Log("He lives a sad lonely existence.");
			}
		}
		else
		{
			OFHasFriends = false;
			Debug.Log("The server request failed.");
		}
	}

	/// <summary>
	/// Subtracts the score from targetime and reads the decimal digits of the difference as
	/// minutes, seconds and hundredths. With targetime 12000 and dascore "4550", the difference is
	/// 7450; 74 seconds becomes 1 minute 14, giving "1'14''.50".
	/// </summary>
	public string ConvertScore2Time(string dascore, int targetime)
	{
		string result = string.Empty;
		int minutes = 0;
		int seconds = 0;
		int hundredths = 0;
		int raceTime = 0;
		string digits = null;
		int length = 0;
		// Throws FormatException if dascore is not an integer.
		raceTime = int.Parse(dascore);
		raceTime = targetime - raceTime;
		digits = raceTime.ToString();
		length = digits.Length;
		// The digit count picks the split: 12345 gives "1'23''.45". Any length other than 3 to 6
		// leaves every part zero and gives "0'0''.00".
		switch (length)
		{
		case 3:
			minutes = 0;
			seconds = int.Parse(digits.Substring(0, 1));
			hundredths = int.Parse(digits.Substring(1, 2));
			break;
		case 4:
			minutes = 0;
			seconds = int.Parse(digits.Substring(0, 2));
			// A two-digit seconds field is at most 99, so one carry of 60 always brings it below
			// 60.
			if (seconds > 59)
			{
				minutes = 1;
				seconds -= 60;
			}
			hundredths = int.Parse(digits.Substring(2, 2));
			break;
		case 5:
			minutes = int.Parse(digits.Substring(0, 1));
			seconds = int.Parse(digits.Substring(1, 2));
			if (seconds > 59)
			{
				minutes++;
				seconds -= 60;
			}
			hundredths = int.Parse(digits.Substring(3, 2));
			break;
		case 6:
			minutes = int.Parse(digits.Substring(0, 2));
			seconds = int.Parse(digits.Substring(2, 2));
			if (seconds > 59)
			{
				minutes++;
				seconds -= 60;
			}
			hundredths = int.Parse(digits.Substring(4, 2));
			break;
		}
		// Only hundredths are zero-padded, so 905 gives "0'9''.05".
		result = minutes + "'" + seconds + "''." + hundredths.ToString("00");
		return result;
	}

	public void CalibrateAccelerometer_m1()
	{
		Vector3 acceleration = iPhoneInput.acceleration;
		// Builds the rotation from (0,0,-1) to the current reading; its inverse maps the
		// calibrated pose back to (0,0,-1), so holding the device that way reads as level.
		Quaternion quaternion = Quaternion.FromToRotation(new Vector3(0f, 0f, 1f * -1f), acceleration);
		calibrationQuaternion = Quaternion.Inverse(quaternion);
	}

	public Vector3 FixAcceleration_m1(Vector3 acceleration)
	{
		// Uses the quaternion stored by CalibrateAccelerometer_m1, so that method must run first.
		Vector3 result = calibrationQuaternion * acceleration;
		return result;
	}

	public void CalibrateAccelerometer()
	{
		Vector3 acceleration = iPhoneInput.acceleration;
		Quaternion quaternion = Quaternion.FromToRotation(new Vector3(0f, 0f, 1f * -1f), acceleration);
		// The same rotation as the _m1 variant, stored as an inverted TRS matrix with unit scale.
		calibrationMatrix = Matrix4x4.TRS(Vector3.zero, quaternion, new Vector3(1f, 1f, 1f)).inverse;
		// Index 0 of a Matrix4x4 is m00; its sign sets invertedZ for other scripts.
		if (calibrationMatrix[0] < 0f)
		{
			invertedZ = true;
		}
		else
		{
			invertedZ = false;
		}
	}

	public Vector3 FixAcceleration(Vector3 accelerator)
	{
		// MultiplyVector applies only the rotation. Before any CalibrateAccelerometer call the
		// matrix is the all-zero default, so the result is a zero vector.
		Vector3 result = calibrationMatrix.MultiplyVector(accelerator);
		return result;
	}

	public IEnumerator OnApplicationPause()
	{
		// Unity runs this as a coroutine, which only yields one frame.
		yield return null;
	}

	public void OnApplicationQuit()
	{
		// Clears OpenFeint callbacks first, then saves under the keys Start reads, so the next
		// launch's FirstLaunch branch restores these values.
		OpenFeint.ClearCallbacks();
		PlayerPrefs.SetFloat("CamSensi", CamSensib);
		PlayerPrefs.SetFloat("Sensit", Sensib);
		PlayerPrefs.SetFloat("BallMass", BallMass);
		PlayerPrefs.SetFloat("Smoothing", Smoothing);
		// The bool is synced back to its int form before being saved.
		if (CameraTilt)
		{
			CameraTiltBolInt = 1;
		}
		else
		{
			CameraTiltBolInt = 0;
		}
		PlayerPrefs.SetInt("CameraTiltBolInt", CameraTiltBolInt);
		PlayerPrefs.SetInt("PhysMat", PhysMat);
		PlayerPrefs.SetFloat("SoundLevel", SoundLevel);
		PlayerPrefs.SetFloat("MusicLevel", MusicLevel);
		PlayerPrefs.SetInt("aSM", allowSmoothing);
		PlayerPrefs.SetInt("aCB", alwaysChooseBall);
		PlayerPrefs.SetInt("hAR", hAutoRefill);
		PlayerPrefs.SetInt("NumTvL", TotalHydrogen);
		PlayerPrefs.SetInt("NumSvL", HydrogenLeft);
		// Saved here, but the next Start recomputes capacity from purchase flags.
		PlayerPrefs.SetInt("Sfxtc", hTankCapacity);
		PlayerPrefs.SetInt("NumDsL", numDjLeft);
		PlayerPrefs.SetInt("NumFaL", numAbLeft);
		GC.Collect();
		AppInstance = null;
	}
}
