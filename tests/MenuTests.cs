// The start of the game and its menus (jobs J1, J2, J9-J18): the logo and intro screens, the main menu (DummyMenu) and
// the ball choice (ChooseBall), played through the host.
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	// From the main screen to the world choice (after the click timer of the main screen).
	const string ToWorlds = "click NEW GAME";

	/// <summary>
	/// Prefs lines are name, type letter and value, separated by tabs, as in "PhysMat\ti\t3". With
	/// no arguments the prefs file is left as it is.
	/// </summary>
	void StartMenu(params string[] prefs)
	{
		if (prefs.Length > 0)
		{
			// The file is written before Start, so the scene starts with these values.
			File.WriteAllLines(PrefsFile, prefs);
		}
		Start("DummyMenu");
		Run("frames 60");
	}

	void OpenWorld(string world)
	{
		// The 40 frames let the world choice come up before a world is clicked.
		Run(ToWorlds, "frames 40", "click " + world, "frames 2");
	}

	[Fact]
	public void J1_LogoScreenZoomsAndGoesOnToTheMainScreen()
	{
		Start("logoscreen");
		Assert.Contains("orthographicSize = 99", Run("frames 3", "show Main Camera.Camera.orthographicSize"));
		Assert.False(iPhoneSettings.screenCanDarken);
		Assert.Contains("orthographicSize = 8", Run("frames 600", "show Main Camera.Camera.orthographicSize"));
		Assert.Contains("orthographicSize = 51", Run("frames 350", "show Main Camera.Camera.orthographicSize"));
		// The scene change falls on a fixed frame: 3 + 600 + 350 + 46 = 999 frames still show the
		// logo screen, and frame 1000 is the main screen.
		Assert.Contains("scene logoscreen, frame 999", Run("frames 46"));
		Assert.Contains("scene mainscreen, frame 1000", Run("frames 1"));
		Start("logoscreen");
		// A tap skips the rest of the logo screen.
		Assert.Contains("scene mainscreen", Run("frames 5", "tap 240 160", "frames 1"));
	}

	[Fact]
	public void J2_IntroScreenCalibratesMovesAndLoadsTheMenu()
	{
		Start("mainscreen");
		Matrix4x4 calibration = GameController.calibrationMatrix;
		// The calibration starts as the identity on its diagonal.
		Assert.Equal(new[] { 1f, 1f, 1f }, new[] { calibration.m00, calibration.m11, calibration.m22 });
		Assert.Contains("scene mainscreen", Run("frames 10", "tap 240 160", "frames 2"));
		Assert.True(GameObject.Find("IntroLight").transform.position.z > 67f);
		string loading = Run("frames 50", "tap 240 160", "frames 1");
		Assert.Contains("scene DummyMenu", loading);
		Assert.Contains("Texture [0,0 480x320] <loading_iphone>", loading);
		Start("mainscreen");
		// Without a tap, the main screen loads the menu on its own after 216 frames.
		Assert.Contains("scene mainscreen", Run("frames 215"));
		Assert.Contains("scene DummyMenu", Run("frames 1"));
	}

	[Fact]
	public void J9_MainScreenNewsOpenFeintBarAndClickTimer()
	{
		string news = Path.GetTempFileName();
		File.WriteAllText(news, "Version 1.3.2 is out");
		// The news comes from a local file given as a file URI, so no network is needed.
		Host.Start("DummyMenu", 480, 320, PrefsFile, new System.Uri(news).AbsoluteUri);
		string screen = Run("frames 10");
		Assert.Contains("<wifi>", screen);
		Assert.Contains("<OF_Logo_Small>", screen);
		Assert.Contains("Button [32,145 197x58] NEW GAME", Run(ToWorlds, "frames 2"));
		Assert.Contains("Version 1.3.2 is out", Run("click 20 20", "frames 2"));
		// A second click on the same spot hides the news again.
		Assert.DoesNotContain("Version 1.3.2", Run("click 20 20", "frames 2"));
		// After "login", the first name is the user and the rest are the players that user
		// follows.
		screen = Run("login Ann Tester", "login Tester", "frames 60");
		Assert.Contains("] Tester {hotArea}", screen);
		Assert.Contains("] not ranked {microtext}", screen);
		Assert.Contains("Texture [333,285 46x27] <Friends>", screen);
		Assert.Contains("Label [367,274 25x32] 1 {whiteText}", screen); // Ann follows Tester: a pending friend
		Assert.Contains("<treg>", Run("network carrier", "frames 1"));
		// Without a network, both the carrier icon and the news are hidden.
		screen = Run("network none", "frames 1");
		Assert.DoesNotContain("<treg>", screen);
		Assert.DoesNotContain("<News>", screen);
		Run("frames 40", "click 30 300", "frames 2");
		Assert.Contains("LaunchDashboard(User)", OpenFeint.Calls);
		Assert.Contains("EAST", Run(ToWorlds, "frames 2"));
		File.Delete(news);
	}

	[Fact]
	public void J10_WorldChoiceOpensEastAndKeepsSpaceLocked()
	{
		StartMenu("FirstLaunch\ti\t1", "unlocked_East\ti\t1");
		OpenWorld("EAST");
		string screen = Screen();
		Assert.Contains("Easypeezy", screen);
		// Opening EAST sets world 3; the tutorial below sets world 5.
		Assert.Equal(3, GameController.ActualWorld);
		Assert.Equal("LevelChoice_East", Get<MeshRenderer>("LevelChoicePanel").sharedMaterial.name);
		screen = Run("click BACK", "frames 40");
		Assert.Contains("Texture [429,173 24x24] <mastered1>", screen);
		Assert.Contains("Texture [279,7 50x50] <lock_button>", screen);
		screen = Run("click SPACE", "frames 2");
		Assert.Contains("YOU HAVE TO BUY THIS WORLD ADD-ON FIRST !", screen);
		Assert.Contains("RESTORE PURCHASE", screen);
		// Buying starts a purchase call and goes back to the world choice, so the world stays 3.
		Assert.Contains("EAST", Run("click BUY NOW", "frames 2"));
		Assert.Contains("BuyNewLevels()", OpenFeint.Calls);
		Assert.Contains("CANCEL", Run("click SPACE", "frames 2"));
		Assert.Equal(3, GameController.ActualWorld);
		Run("click CANCEL", "frames 2", "click TUTORIAL", "frames 1");
		Assert.Equal("DummyTutorial", Application.loadedLevelName);
		Assert.Equal(5, GameController.ActualWorld);
	}

	[Fact]
	public void J11_LevelChoiceWrapsTracksShowsLocalBestAndPlays()
	{
		StartMenu("FirstLaunch\ti\t1", "East8_time\ts\t0'58''.12", "East8_unlocked\ti\t1");
		OpenWorld("EAST");
		// Going back from the first track wraps to the last one, which shows the saved East8 time.
		string screen = Run("click < PREV", "frames 2");
		Assert.Contains("Longest Trip {whiteText}", screen);
		Assert.Contains("3'30''.0 {greenText}", screen);
		Assert.Contains("0'58''.12 {greenText}", screen);
		screen = Run("click NEXT >", "frames 2");
		Assert.Contains("Easypeezy {whiteText}", screen);
		Assert.Contains("not set yet {redText}", screen);
		// The leaderboard row has no CHOOSE button here.
		Assert.DoesNotContain("CHOOSE", screen);
		Run("click 208 68", "frames 2");
		Assert.Contains("LaunchDashboardWithLeaderboardID(116823)", OpenFeint.Calls);
		Assert.Contains("Texture [0,0 480x320] <Loading0", Run("click PLAY", "frames 1"));
		Assert.Equal("DummyScene", Application.loadedLevelName);
		Assert.Equal(1, GameController.ActualLevel);
		Assert.Equal(3, GameController.ActualWorld);
	}

	[Fact]
	public void J5_J11_RacesFillTheBoard_RankRecordPaddedRowsFriendsOnlyAndFailure()
	{
		Start("DummyScene");
		// A lower race value gives a better time: 50 gives 0'01''.00, 100 gives 0'02''.00 and 150
		// gives 0'02''.99.
		Race(150, "login Alice P2");
		Run("click RESTART", "frames 2");
		Race(100, "login P2");
		Run("click RESTART", "frames 2");
		Race(50, "login ChristopherColumbus");
		Assert.Contains("] 3rd {microtext}", Run("login Alice", "click MAIN MENU", "frames 60"));
		Assert.Equal(3, GameController.PlayerGlobalRank);
		string screen = Run(ToWorlds, "frames 40", "click SOUTH", "frames 2");
		Assert.Equal((3, "0'02''.99", "Christopher..", "0'01''.00"), (GameController.PlayerRank, GameController.PlayerScore, GameController.firstOnActualTrackName, GameController.firstOnActualTrackScore));
		Assert.Contains("3rd {whiteText}", screen);
		// Names are padded to 12 characters; longer ones are cut to 11 letters plus "..".
		Assert.Contains("1.   Christopher..\n2.   P2          \n3.   Alice       \n", screen);
		Assert.Contains(" 0'01''.00\n 0'02''.00\n 0'02''.99\n", screen);
		// Alice follows P2, so the friends-only board keeps those two and drops the third name.
		Assert.Contains("1.   P2          \n2.   Alice       \n", Run("click 122 254", "frames 2")); // friends only
		Assert.Contains("GetHighScoreForLeaderboardID(117443, 1, True)", OpenFeint.Calls);
		Assert.Contains("Oops, Retrival failed", Run("network none", "click >", "frames 2"));
	}

	[Fact]
	public void J12_CreditsScrollAndWebsitePrompt()
	{
		StartMenu();
		string screen = Run("click CREDITS", "frames 2");
		Assert.Contains("universal build v1.3.2", screen);
		Assert.Contains("Label [0,127 476x1300] \n\n\n\n\n\n\nDeveloped by Placeholder Interactive", screen);
		// The credits label scrolls up 1 pixel per frame: 127 to 117 in 10 frames.
		Assert.Contains("Label [0,117 476x1300]", Run("frames 10"));
		screen = Run("frames 20", "click WEBSITE", "frames 2");
		Assert.Contains("Open the browser and visit www.madoball3d.example ?", screen);
		Run("click VISIT THE WEBSITE", "frames 2");
		Assert.Equal(new[] { "http://www.madoball3d.example" }, Application.OpenedUrls);
		Assert.Contains("WEBSITE", Run("click RETURN TO GAME", "frames 2"));
		Assert.Contains("NEW GAME", Run("frames 20", "click BACK", "frames 2"));
	}

	[Fact]
	public void J13_OptionsSlidersSaveOnBackAndDefaultsRestore()
	{
		StartMenu();
		string screen = Run("click OPTIONS", "frames 2");
		Assert.DoesNotContain("always choose ball", screen);
		Assert.Contains("Smoothness {hotArea} (disabled)", screen);
		Run("click 225 184", "frames 2");
		Assert.Equal(0f, GameController.MusicLevel);
		Assert.False(Get<AudioSource>("MainMenuGUI").isPlaying);
		Run("click 337.5 140", "click 40 232", "frames 4");
		Assert.Equal(0.75f, GameController.SoundLevel);
		Assert.DoesNotContain("(disabled)", Run("click 300 228", "frames 2"));
		Assert.Equal(7.5f, GameController.Smoothing);
		Run("frames 50", "click BACK", "frames 2");
		// The default of -1 makes the check fail if the key was never saved.
		Assert.Equal(0f, PlayerPrefs.GetFloat("MusicLevel", -1f));
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("SoundLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("aSM"));
		Assert.Equal(7.5f, PlayerPrefs.GetFloat("Smoothing"));
		Run("frames 50", "click OPTIONS", "frames 40", "click DEFAULTS", "frames 2");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundLevel"));
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("MusicLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("aSM"));
	}

	[Fact]
	public void J14_ShopListsTheStandInStoreAndSavesOnBack()
	{
		StartMenu();
		string screen = Run("click SHOP", "frames 2");
		Assert.Contains("Network not reachable", screen);
		Assert.Contains("deposit:\n5000/100000 Hu", screen);
		Assert.Contains("   5% {hotArea}", screen);
		Run("click 322 153", "frames 2");
		Assert.Contains("BuyNewMarbles()", OpenFeint.Calls);
		Run("drag 200 200 0 -100", "release", "frames 60");
		Assert.Contains("YOU HAVE TO UNLOCK THE BIGGER TANK FIRST !", Run("click 322 177", "frames 2"));
		Assert.Contains("[x] Auto-refill", Run("click OK", "frames 200"));
		Assert.Equal(100, GameController.hTankCapacity);
		Run("click 40 152", "click RESTORE", "frames 4");
		Assert.Contains("RestorePurchase()", OpenFeint.Calls);
		Assert.Contains("NEW GAME", Run("click BACK", "frames 2"));
		// The default of -1 shows that 0 was saved, not just missing.
		Assert.Equal(0, PlayerPrefs.GetInt("hAR", -1));
		StartMenu("FirstLaunch\ti\t1", "NumSvL\ti\t80", "NumTvL\ti\t50"); // manual refill: room for 20 of the 50 in the deposit
		Run("click SHOP", "frames 2", "click 70 223", "frames 2");
		// 80 held plus 20 moved gives 100, and 50 - 20 leaves 30 in the deposit.
		Assert.Equal((100, 30), (GameController.HydrogenLeft, GameController.TotalHydrogen));
	}

	[Fact]
	public void J15_TiltMovesTheMenuPointerAndGravity()
	{
		StartMenu();
		Run("tilt 0 0 -1", "click OPTIONS", "frames 2", "click 240 295", "frames 2", "tilt 0 -0.1 -0.995");
		Run("frames 60");
		// The pointer comes from a tilt of -0.1 on the y axis, applied over 60 frames.
		Assert.Equal(-1.6f, Get<GUITexture>("GUIbolla").pixelInset.x, 2);
		Assert.Equal(-136f, Get<GUITexture>("GUIbolla").pixelInset.y);
		Assert.Equal(3f, Physics.gravity.x, 3);
	}

	[Fact]
	public void J16_J28_J29_J34_ChallengeSentToAFriend_StartedFromTheIcon_RacedAndWon()
	{
		Start("DummyScene");
		Race(100, "login Bob Ann");
		Run("click CHALLENGE FRIEND", "frames 2", "click MAIN MENU", "frames 2");
		Assert.Contains("DisplaySendChallengeModalWithPlayerPrefs(YOUR_OPENFEINT_CHALLENGE_ID, Finish Symmetry in less than 0'01''.99, [ChallengeScore, ChallengeTime, ChallengeWorld, ChallengeLevel, ChallengeUser])", OpenFeint.Calls);
		// Logged in as Ann, the pending challenge from Bob shows as a count of 1.
		Assert.Contains("Label [284,274 25x32] 1 {whiteText}", Run("login Ann Bob", "frames 60"));
		string loading = Run("click 287 300", "frames 1");
		Assert.Contains("scene DummyScene", loading);
		Assert.Contains("Texture [0,0 480x320] <challenge>", loading);
		Assert.Contains("Symmetry-South Time to beat: 0'01''.99", loading);
		// Starting from the icon loads the challenged track: world 0, level 1.
		Assert.Equal(("Bob", 0, 1), (GameController.ChallengeSender, GameController.ActualWorld, GameController.ActualLevel));
		ToPlay();
		Assert.Contains("GUIText GUIfps: Bob vs Ann time to beat: 0'01''.99", Run("hit floor", "frames 50"));
		Run("enter EndLevel", "frames 200");
		Assert.Contains("SubmitChallengeResult(eChallengeResult_Complete, You have beaten Bob on Symmetry with  0'01''.00)", OpenFeint.Calls);
		Assert.False(GameController.ChallengeActive);
	}

	[Fact]
	public void J17_TouchScrollingWithInertiaAndGroundedBall()
	{
		StartMenu();
		OpenWorld("EAST");
		Assert.Contains("Label [31,118 118x325]", Run("drag 100 200 0 -40", "frames 2"));
		// A tap without a drag leaves the list where it is.
		Assert.Contains("Label [31,118 118x325]", Run("tap 100 200", "frames 5"));
		// After the release the list keeps moving: it ends 200 pixels up from a 40-pixel drag.
		Assert.Contains("Label [31,-82 118x325]", Run("drag 100 200 0 -40", "release", "frames 30"));
		Run("hit floor");
		Assert.True(playermenu.grounded);
		Run("part floor");
		Assert.False(playermenu.grounded);
	}

	[Fact]
	public void J18_BallChoiceTurnsThePlateSnapsAndPlays()
	{
		Start("ChooseBall");
		Assert.Contains("Space Marble", Run("frames 2"));
		// The long drag turns the plate; the short drag and release then snap it to the next ball.
		Run("drag 240 100 40 0", "frames 20");
		string screen = Run("drag 240 100 0.5 0", "release", "frames 3");
		Assert.Contains("Tennis ball\n  Friction: 0.85\n  Bouncyness: 0.5", screen);
		Assert.Equal(3, GameController.PhysMat);
		Assert.Equal(10f, Get<Rigidbody>("Player_single").mass);
		Assert.Equal(4f, Get<SphereCollider>("Player_single").radius);
		Assert.Equal("BouncyMaterial", Get<SphereCollider>("Player_single").material.name);
		Assert.Equal("ballTennis(Clone)", GameObject.Find("Player_single/ballTennis(Clone)").name);
		Run("click PLAY", "frames 1");
		Assert.Equal("DummyScene", Application.loadedLevelName);
		Run("quit");
		Assert.Contains("PhysMat\ti\t3", File.ReadAllLines(PrefsFile));
		Start("ChooseBall");
		Run("frames 2", "click BACK", "frames 1");
		Assert.Equal("DummyMenu", Application.loadedLevelName);
	}
}
