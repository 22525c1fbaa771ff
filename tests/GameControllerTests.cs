// Jobs J3-J8: GameController as the first scene holds it (GameControllerObj, Start run by the player loop).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameControllerTests : GameTest
{
	/// <summary>
	/// Starts the logo scene at the given screen size and runs one frame, so the controller's Start
	/// has run before the test reads it. The default 480x320 is the base layout, which is why J4
	/// sees both multipliers at 1.
	/// </summary>
	GameController Launch(int width = 480, int height = 320)
	{
		Start("logoscreen", width, height);
		Run("frames 1");
		return Get<GameController>("GameControllerObj");
	}

	[Fact]
	public void J3_LaunchSettings_FirstLaunchDefaultsIPhone4LayoutShopTankAndSurvivesLoads()
	{
		// At 960x640 each multiplier is the screen size over the 480x320 base: 960/480 = 2 and
		// 640/320 = 2. This is the fourth-generation layout, with a login offset of -17.
		GameController gc = Launch(960, 640);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstLaunch"));
		Assert.Equal((30f, 20f, 20f, 0.5f, 0.25f), (PlayerPrefs.GetFloat("Sensit"), PlayerPrefs.GetFloat("CamSensi"), PlayerPrefs.GetFloat("BallMass"), PlayerPrefs.GetFloat("SoundLevel"), PlayerPrefs.GetFloat("MusicLevel")));
		Assert.Equal((1, 100, 5000, 25, 100, 1, 0), (PlayerPrefs.GetInt("CameraTiltBolInt"), PlayerPrefs.GetInt("NumSvL"), PlayerPrefs.GetInt("NumTvL"), PlayerPrefs.GetInt("NumFaL"), PlayerPrefs.GetInt("Sfxtc"), PlayerPrefs.GetInt("hAR"), PlayerPrefs.GetInt("unlocked_East")));
		Assert.Equal((true, false, 2f, 2f, -17), (GameController.fourthGen, GameController.oniPad, gc.multipw, gc.multiph, GameController.loginOffset));
		// With no network, every shop title holds the network message and item 9's price reads
		// "NA". The title is also written to prefs, which the next assertion checks.
		Assert.All(GameController.titleShopItems, t => Assert.Equal("Network not reachable", t));
		Assert.Equal(("NA", "Network not reachable"), (GameController.priceShopItems[9], PlayerPrefs.GetString("Item9Title")));
		Assert.Equal((100, "East", "OuterSpace"), (GameController.hTankCapacity, GameController.WorldStrings[3], GameController.WorldStrings[4]));
		Assert.False(iPhoneSettings.screenCanDarken);
		// Tapping the logo loads the main screen. The same controller instance must survive the
		// load, and only one object with a GameController may exist afterwards, so the load must
		// not create a second one.
		Run("tap 240 160", "frames 3");
		Assert.Equal("mainscreen", Application.loadedLevelName);
		Assert.Same(gc, Get<GameController>("GameControllerObj"));
		Assert.Single(PlayerLoop.Objects, go => go.GetComponent<GameController>() != null);
	}

	[Fact]
	public void J3_IPadLayoutMultipliers()
	{
		GameController gc = Launch(1024, 768);
		// 2.1333 is 1024/480 and 2.4 is 768/320, so the iPad multipliers differ on each axis.
		Assert.Equal((true, false, 2.1333f, 2.4f, -4), (GameController.oniPad, GameController.fourthGen, gc.multipw, gc.multiph, GameController.loginOffset));
	}

	[Fact]
	public void J3_LaterLaunch_PurchaseKeysWithoutGenuineAppStillGiveCapacity100_MissingSensitWritten()
	{
		// Each prefs line holds a key, a type letter and a value, separated by tabs. Sensit and
		// CameraTiltBolInt are left out, and three tank-capacity purchase keys are present.
		File.WriteAllLines(PrefsFile, new[] { "FirstLaunch\ti\t1", "CamSensi\tf\t15", "Sfxtc\ti\t1000", "com.ExampleDeveloper.MadOBall3D.TankCapacityLarge\ti\t1",
			"com.ExampleDeveloper.MadOBall3D.TankCapacityMedUp\ti\t1", "com.ExampleDeveloper.MadOBall3D.TankCapacityLit\ti\t1" });
		Launch();
		// CamSensi comes from the file. The missing Sensit falls back to 30 and is written back to
		// prefs.
		Assert.Equal((15f, 30f, 30f, 25), (GameController.CamSensib, GameController.Sensib, PlayerPrefs.GetFloat("Sensit"), GameController.numAbLeft));
		// The purchase keys alone leave the tank capacity at 100.
		Assert.Equal(100, GameController.hTankCapacity);
		Assert.False(GameController.CameraTilt); // CameraTiltBolInt missing reads 0
	}

	[Fact]
	public void J4_SettingsSavedOnQuit_ReadBackAtNextLaunch()
	{
		GameController gc = Launch();
		Assert.Equal((1f, 1f, -7), (gc.multipw, gc.multiph, GameController.loginOffset));
		GameController.Sensib = 12f; GameController.CamSensib = 25f; GameController.BallMass = 40f; GameController.Smoothing = 0.5f; GameController.CameraTilt = false;
		GameController.PhysMat = 3; GameController.SoundLevel = 0.8f; GameController.MusicLevel = 0f; GameController.allowSmoothing = 1; GameController.alwaysChooseBall = 0;
		GameController.hAutoRefill = 0; GameController.TotalHydrogen = 4200; GameController.HydrogenLeft = 60; GameController.numDjLeft = 2; GameController.numAbLeft = 7;
		// Registering the instance lets the test check that quitting clears it.
		GameController.AppInstance = gc;
		// Quitting must write the settings, clear the OpenFeint callbacks and drop the registered
		// instance.
		Run("quit");
		Assert.Contains("ClearCallbacks()", OpenFeint.Calls);
		Assert.Null(GameController.AppInstance);
		// A new process: the statics are back at their launch values.
		GameController.Sensib = 30f; GameController.CamSensib = 20f; GameController.BallMass = 20f; GameController.Smoothing = 0f; GameController.CameraTilt = true; GameController.CameraTiltBolInt = 1;
		GameController.PhysMat = 0; GameController.SoundLevel = 0.5f; GameController.MusicLevel = 0.25f; GameController.allowSmoothing = 0; GameController.alwaysChooseBall = 1;
		GameController.hAutoRefill = 1; GameController.TotalHydrogen = 5000; GameController.HydrogenLeft = 100; GameController.numDjLeft = 5; GameController.numAbLeft = 25;
		Launch();
		// Every value set before the quit comes back from prefs and overrides the launch values
		// restored above. The tank capacity stays at 100.
		Assert.Equal((12f, 25f, 40f, 0.5f, 0.8f, 0f), (GameController.Sensib, GameController.CamSensib, GameController.BallMass, GameController.Smoothing, GameController.SoundLevel, GameController.MusicLevel));
		Assert.Equal((false, 0, 3, 1, 0, 0), (GameController.CameraTilt, GameController.CameraTiltBolInt, GameController.PhysMat, GameController.allowSmoothing, GameController.alwaysChooseBall, GameController.hAutoRefill));
		Assert.Equal((4200, 60, 2, 7, 100), (GameController.TotalHydrogen, GameController.HydrogenLeft, GameController.numDjLeft, GameController.numAbLeft, GameController.hTankCapacity));
	}

	[Fact]
	public void J6_OpenFeintLogIn_NameIdScoresFriendsPendingFriends_FriendsSearchOfflineFails()
	{
		Launch(960, 640);
		// Alice logs in and follows Bob, which gives her friends. Her name, ID, the logged-in and
		// re-login flags, and a score request are all set by the login.
		Run("login Alice Bob");
		Assert.Equal(("Alice", "852715143", true, true, true), (GameController.OFplayername, GameController.OFplayerID, GameController.OFLoggedIn, GameController.OFReLoggedIn, GameController.OFHasFriends));
		Assert.Equal((0, 0, 0), (GameController.TotUnviewedChallenges, GameController.TotUnviewedMessages, GameController.TotPendingFriends));
		Assert.Contains("GetHighScoresForLoggedInUserWithPageSize(106664, 0)", OpenFeint.Calls);
		GameController.OFReLoggedIn = false; // as the menu does once it has shown the player
		// Logging in again as the same player leaves the re-login flag cleared. Only a different
		// player, Bob, raises it again.
		Run("login Alice");
		Assert.False(GameController.OFReLoggedIn);
		Run("login Bob");
		Assert.Equal(("Bob", true, 1), (GameController.OFplayername, GameController.OFReLoggedIn, GameController.TotPendingFriends)); // Alice follows Bob
		// The following check runs only once across the three logins.
		Assert.Single(OpenFeint.Calls, c => c == "IsLocalUserFollowingAnyone()");
		Launch();
		// With no network the friends lookup fails. The player gets no friends, and the failure
		// text goes in the long string with the short string empty.
		Run("network none", "login Carl Alice");
		Assert.False(GameController.OFHasFriends);
		Assert.Equal(("Oops, Retrival failed", ""), (GameController.longString, GameController.shortString));
	}

	[Fact]
	public void J7_ConvertScore2Time()
	{
		GameController gc = Launch();
		// Each expected time is the second argument minus the score, read as minutes×10000 +
		// seconds×100 + hundredths. For example, 10000 − 9550 = 450 gives 0'4''.50.
		Assert.Equal("0'4''.50", gc.ConvertScore2Time("9550", 10000));
		// 10000 − 2345 = 7655, which is 76.55 s. Seconds past 59 carry into minutes, so this reads
		// 1'16''.55.
		Assert.Equal("1'16''.55", gc.ConvertScore2Time("2345", 10000));
		Assert.Equal("2'16''.55", gc.ConvertScore2Time("2345", 20000));
		// 124505 − 1000 = 123505, which reads as 12 minutes, 35 seconds and 05 hundredths.
		Assert.Equal("12'35''.05", gc.ConvertScore2Time("1000", 124505));
		Assert.Equal("1'5''.07", gc.ConvertScore2Time("12493", 23000)); // 1'05''.07 against 2'30''.00: hundredths padded, seconds not
	}

	[Fact]
	public void J8_CalibratingOnATiltedReadingMapsItToFlat()
	{
		GameController gc = Launch();
		// This reading lies 30° from flat, since 0.8660254 is the cosine of 30°.
		Vector3 tilted = new Vector3(0f, -0.5f, -0.8660254f);
		Run("tilt 0 -0.5 -0.8660254");
		// Both calibration variants take the same held reading, so both fix functions are checked
		// against it below.
		gc.CalibrateAccelerometer();
		gc.CalibrateAccelerometer_m1();
		foreach (Vector3 v in new[] { gc.FixAcceleration(tilted), gc.FixAcceleration_m1(tilted) })
		{
			Assert.True(Vector3.Distance(v, new Vector3(0f, 0f, -1f)) < 1e-4f, v.ToString());
		}
		// The reverse case: a flat reading is rotated by the same angle the other way.
		Assert.True(Vector3.Distance(gc.FixAcceleration(new Vector3(0f, 0f, -1f)), new Vector3(0f, 0.5f, -0.8660254f)) < 1e-4f);
		Assert.False(GameController.invertedZ);
		// A reading with positive z, the device tipped past vertical, makes calibration set
		// invertedZ.
		Run("tilt -0.8660254 0 0.5"); // tipped past vertical
		gc.CalibrateAccelerometer();
		Assert.True(GameController.invertedZ);
	}
}
