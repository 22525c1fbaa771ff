// Jobs J19-J36: a level played as text (DummyScene / DummyTutorial built by example/LevelScene.cs): RigidController,
// ThirdPersonStatus, SpecialFollow and the HUD scripts, driven by touches, tilt, clicks and the host's physics events.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	// Starts a track directly, with the world and level the menu would have set.
	void Level(int world = 0, int level = 1, string scene = "DummyScene", int width = 480, int height = 320)
	{
		// The world and level statics are set before Start, so they are already in place when the
		// scene loads.
		GameController.ActualWorld = world;
		GameController.ActualLevel = level;
		Start(scene, width, height);
	}

	// Calibrates flat (a tap top-right), then holds the device tilted.
	const string Calibrate = "tilt 0 0 -1", TapCalibrate = "tap 450 20";

	/// <summary>
	/// The player is looked up on every access, so the property stays valid after the scene
	/// reloads.
	/// </summary>
	static Rigidbody Ball => GameObject.Find("Player").rigidbody;

	[Fact]
	public void J19_LevelStart_RefillBallModelIntroWindowReadyGoThenPlayFromSpawn()
	{
		File.WriteAllLines(PrefsFile, new[] { "FirstLaunch\ti\t1", "PhysMat\ti\t3", "NumSvL\ti\t80", "NumTvL\ti\t50" }); // a reserve of 50, room for 20
		Level();
		Assert.Contains("Label [60,282 360x40] South - Symmetry", Run("frames 60"));
		// The refill moves 20 units from the reserve of 50 into the tank of 80. That leaves 30 in
		// reserve and a full 100 in both the live and stored counts.
		Assert.Equal((100, 30, 100), (GameController.HydrogenLeft, GameController.TotalHydrogen, PlayerPrefs.GetInt("NumSvL")));
		Assert.Null(GameObject.Find("Grey_color"));
		Assert.False(GameObject.Find("playerobj").renderer.enabled);
		// PhysMat 3 gives the tennis-ball collider and material.
		Assert.Equal((0.6f, "Tennis ball", 0.5f), (Get<SphereCollider>("Player").radius, Get<SphereCollider>("Player").material.name, Get<SphereCollider>("Player").material.bouncyness));
		Assert.False(Get<GUITexture>("GUIHUD").enabled || Get<GUIText>("GUItime").enabled);
		// The intro windows follow one another across the frames: the track name, then the target
		// time, then the local best, then the ready and go sounds.
		Assert.Contains("Target Time: 1'0''.0", Run("frames 240"));
		Assert.Contains("Local Best: not set yet", Run("frames 400"));
		string ready = Run("frames 650");
		Assert.Contains("GUITexture GUIready", ready);
		Assert.Contains("sound GUIready: ready", ready);
		Assert.Contains("sound GUIgo: go", Run("frames 100"));
		// After go, 50 more frames leave the ball resting at the spawn point lifted by one unit,
		// with gravity and the HUD switched on. playTime reaches 1 s because each frame is 0.02 s,
		// as J23's restored fixedDeltaTime shows.
		string play = Run("frames 51", "hit floor", "frames 50");
		Assert.Equal(new Vector3(0f, 1.5f, 0f), Ball.position);
		Assert.Equal(GameObject.Find("spawnPoint1START").transform.position + Vector3.up, Ball.position);
		Assert.True(Ball.useGravity && GameObject.Find("playerobj").renderer.enabled && Get<GUITexture>("GUIHUD").enabled);
		Assert.Contains("GUIText GUItime: " + Get<GUIText>("GUItime").text, play);
		Assert.Equal(1f, GUITimer.playTime, 2);
		Assert.NotNull(GameObject.Find("spawnPoint1START/ParticleRing(Clone)"));
	}

	[Fact]
	public void J20_TiltControl_CalibratedTiltSetsDirAndGravityOnlyWhileGrounded_SpeedAndRollingSound()
	{
		Level();
		// A double tap skips the intro windows, so ready shows one frame later.
		Assert.Contains("GUITexture GUIready", Run("frames 1", "tap2", "frames 1"));
		// The device is calibrated flat, then tilted 0.3 on x.
		Run("frames 150", "hit floor", Calibrate, TapCalibrate, "frames 5", "tilt 0.3 0 -0.95", "frames 40");
		// The x tilt turns up in dir.z as 0.225, and the gravity z that follows is 6.75, which is
		// 30 × 0.225.
		Assert.Equal((0f, 0.225f), (RigidController.dir.x, RigidController.dir.z));
		Assert.Equal((0f, 6.75f), (Physics.gravity.x, Physics.gravity.z));
		// Leaving the floor zeroes the sideways gravity, so tilt steers only while the ball is
		// grounded.
		Run("part floor", "frames 1");
		Assert.Equal((0f, 0f), (Physics.gravity.x, Physics.gravity.z));
		string rolling = Run("hit floor", "push 0 0 5", "frames 2");
		// A push of 5 shows as speed 20. J33 gives the same ratio, 3 → 12.
		Assert.Equal(20, GameController.PlayerActualSpeed);
		Assert.Contains("GUIText GUImph: 20", rolling);
		Assert.Contains("sound Player: rolling", rolling);
		Assert.Equal(0.6f, Get<AudioSource>("Player").pitch, 4);
		Assert.Equal(0.2f, Get<AudioSource>("Player").volume, 4);
	}

	[Fact]
	public void J21_Jump_TapWhileGroundedJumpsWithSound_NotLongInTheAir()
	{
		Level();
		ToPlay();
		Run("hit floor", "frames 10");
		// A tap while grounded jumps with an upward speed of 5 and plays the jump sound.
		Assert.Contains("sound zZz_pe: jump", Run("tap 240 160", "frames 2"));
		Assert.Equal((5f, 13), (Ball.velocity.y, ThirdPersonStatus.health));
		// A second tap while in the air does not jump again.
		Run("part floor", "push 0 0 3", "frames 10", "tap 240 160", "frames 2");
		Assert.True(Ball.velocity.y < 1f);
	}

	[Fact]
	public void J22_Boost_HoldBottomLeftSpeedsAndSpendsHydrogenSwapsTrailAndSound()
	{
		Level();
		ToPlay();
		// The boost is held for 10 frames. It spends one unit of hydrogen per frame (100 → 90) and
		// multiplies the speed by 1.025 each frame.
		string boost = Run("hit floor", "frames 105", "push 0 0 10", "hold 30 300", "frames 10");
		Assert.Contains("sound zZz_pe: boostStart", boost);
		Assert.Equal(90, GameController.HydrogenLeft);
		Assert.Equal(10f * (float)System.Math.Pow(1.025, 10), Ball.velocity.z, 3);
		TrailRenderer trail = Get<TrailRenderer>("Pivot_scia");
		Assert.Equal(("boost", 0.45f, "trailboost"), (Get<AudioSource>("Player").clip.name, trail.time, trail.sharedMaterial.name));
		// The boost button's red channel drops by the hydrogen spent over 166, here 10/166.
		Assert.Equal(0.85f - 10f / 166f, Get<GUITexture>("GUIflashbut").color.r, 4);
		Run("release", "frames 2");
		// Releasing the boost returns the rolling clip and the shorter trail.
		Assert.Equal(("rolling", 0.35f), (Get<AudioSource>("Player").clip.name, trail.time));
	}

	[Fact]
	public void J23_Pause_TapTopLeftPausesWithTargetAndTrack_ResumeAndMainMenu()
	{
		Level();
		ToPlay();
		string paused = Run("tap 20 20", "frames 2");
		// Pausing zeroes both the time scale and the physics step. Resuming restores 1 and 0.02.
		Assert.Equal((0f, 0f), (Time.timeScale, Time.fixedDeltaTime));
		Assert.True(Get<GUITexture>("GUIgamemenu").enabled);
		Assert.Contains("Label [135,286 217x53] 1'0''.0", paused);
		Assert.Contains("South - Symmetry {WhiteText}", paused);
		Assert.Contains("RESTART {RedButton}", paused);
		Run("click RESUME", "frames 2");
		Assert.Equal((1f, 0.02f), (Time.timeScale, Time.fixedDeltaTime));
		Assert.False(Get<GUITexture>("GUIgamemenu").enabled);
		Run("tap 20 20", "frames 2", "click MAIN MENU", "frames 2");
		// Leaving for the menu from the pause screen restores the time scale, so the menu does not
		// start frozen.
		Assert.Equal(("DummyMenu", 1f), (Application.loadedLevelName, Time.timeScale));
	}

	[Fact]
	public void J24_InGameCalibration_TapTopRightTakesTheHeldTiltAsLevel()
	{
		Level();
		ToPlay();
		// Tapping top-right takes whatever tilt is held as level, so dir comes out near zero even
		// though the device is tilted.
		string calibrated = Run("hit floor", "tilt 0.3 0.2 -0.93", "tap 450 20", "frames 40");
		Assert.Contains("sound GUIHUD: calibrate", calibrated);
		Assert.True(Mathf.Abs(RigidController.dir.x) < 0.01f && Mathf.Abs(RigidController.dir.z) < 0.01f);
		Assert.False(GameController.invertedZ);
	}

	[Fact]
	public void J25_Landing_PuffFromLow_DrunkBirdsAndScrambledControlsFromOver3()
	{
		Level();
		ToPlay();
		Run(Calibrate, TapCalibrate, "frames 2", "tilt 0.3 0 -0.95", "frames 40");
		// A landing from a small height puffs and plays the struck sound.
		Assert.Contains("sound zZz_pe: struck", Run("hit floor", "frames 1"));
		Assert.NotNull(GameObject.Find("Puff_Particles(Clone)"));
		// Dropping from y = -2.5 below the start height makes the ball drunk. Two bird effects
		// appear, and the x tilt now pushes gravity along negative x.
		string drunk = Run("part floor", "place 0 -2.5 0", "hit floor", "frames 1");
		Assert.Contains("sound zZz_pe: drunk", drunk);
		Assert.Equal(2, PlayerLoop.Objects.Count(go => go.name == "Drunk_Birds(Clone)"));
		Assert.Equal(-6.75f, Physics.gravity.x, 3);
		// After 150 frames the scrambled mapping moves the tilt to negative z. After 400 more
		// frames the drunk state ends, the birds go and the normal +z mapping returns.
		Run("frames 150");
		Assert.Equal((0f, -6.75f), (Physics.gravity.x, Physics.gravity.z));
		Run("frames 400");
		Assert.Equal(0, RigidController.isDrunk);
		Assert.DoesNotContain(PlayerLoop.Objects, go => go.name == "Drunk_Birds(Clone)");
		Assert.Equal(6.75f, Physics.gravity.z, 3);
	}

	[Fact]
	public void J26_AirborneHealth_LostEvery11FramesSoundAt6CrumbleAt3DeathBelow0()
	{
		Level();
		ToPlay("frames 149");
		// Placed in the air with no floor contact, the ball loses health on a frame count.
		Run("place 5 -3 5");
		Assert.Contains("sound zZz_pe: death", Run("frames 65"));
		Assert.Equal(6, ThirdPersonStatus.health);
		Run("frames 33");
		// 33 frames at one point per 11 frames take health from 6 to 3, which crumbles the ball.
		Assert.Equal(3, ThirdPersonStatus.health);
		Assert.NotNull(GameObject.Find("sbriciolaFall(Clone)"));
		// 44 more frames cost four more points. Health goes below 0, so the ball dies and respawns
		// at the start with 12.
		Run("frames 44");
		Assert.Equal((12, new Vector3(0f, 1.5f, 0f)), (ThirdPersonStatus.health, Ball.position));
	}

	[Fact]
	public void J27_Sleep_StillBallSnoresAndDimsTheLight_InputWakesIt()
	{
		Level();
		ToPlay();
		// The ball lies still after a flat calibration, which starts the sleep effects.
		Run(Calibrate, TapCalibrate, "frames 2", "hit floor", "frames 50");
		GameObject zzz = GameObject.Find("zZz_pe");
		Assert.True(zzz.particleEmitter.emit);
		// The sleep particles sit half a unit above the ball.
		Assert.Equal(Ball.position + Vector3.up * 0.5f, zzz.transform.position);
		Assert.Contains("sound zZz_pe: snore", Run("frames 50"));
		Assert.True(GameObject.Find("Directional light").light.intensity < 0.255f);
		// Tilting counts as input. It stops the particles and restores the light's intensity of
		// 0.5.
		Run("tilt 0.3 0 -0.95", "frames 3");
		Assert.False(zzz.particleEmitter.emit);
		Assert.Equal(0.5f, GameObject.Find("Directional light").light.intensity);
	}

	[Fact]
	public void J28_LevelCompleted_OkUnlocksMastersAndKeepsBest_BadOverTarget()
	{
		// Range(2, 7) writes South2 to South8 as unlocked, so finishing South1 completes the
		// world's unlocks.
		File.WriteAllLines(PrefsFile, Enumerable.Range(2, 7).Select(t => "South" + t + "_unlocked\ti\t1"));
		Level();
		ToPlay();
		string end = Run("hit floor", "frames 50", "enter EndLevel", "frames 200");
		string time = Get<GUIText>("GUItime").text;
		// About 50 frames of play, 1 s, must read as 0'00 or 0'01.
		Assert.Matches("^0'0[01]''\\.\\d\\d$", time);
		Assert.Contains("GUIText ENDtime: " + time, end);
		Assert.Contains("GUITexture GUIendOK", end);
		Assert.Contains("levelComplete", end);
		// The stored score is 10000 minus the encoded time, the inverse of what ConvertScore2Time
		// reads.
		int score = 10000 - GUITimer.minutes * 10000 - GUITimer.seconds * 100 - GUITimer.fraction;
		Assert.Equal((1, 1, score, time), (PlayerPrefs.GetInt("South1_unlocked"), PlayerPrefs.GetInt("unlocked_South"), PlayerPrefs.GetInt("South1_score"), PlayerPrefs.GetString("South1_time")));
		Assert.Contains("SubmitHighScore(" + score + ", " + time + ", 117443)", OpenFeint.Calls);
		Assert.Contains("UpdateAchievement(141013, 100, True)", OpenFeint.Calls);
		Assert.Equal(time, Run("frames 50", "show ENDtime.GUIText.text").Trim().Split(" = ")[1]);

		Run("click RESTART", "frames 2");
		ToPlay();
		// 3050 frames is about 61 s, past the 1'0''.0 target. The run ends BAD, and the better
		// score and time are kept.
		string bad = Run("hit floor", "frames 3050", "enter EndLevel", "frames 200");
		Assert.Contains("GUITexture GUIendBAD", bad);
		Assert.DoesNotContain("GUIendOK", bad);
		Assert.Equal((score, time), (PlayerPrefs.GetInt("South1_score"), PlayerPrefs.GetString("South1_time")));
	}

	[Fact]
	public void J29_EndScreen_NextTrackFromSouth8ToWest1AndNorth8ToEast1()
	{
		// World 0, level 8 is the last South track, so NEXT TRACK must move on to world 1, level
		// 1.
		Level(0, 8);
		ToPlay();
		string end = Run("hit floor", "frames 50", "enter EndLevel", "frames 200");
		Assert.Contains("MAIN MENU", end);
		Assert.DoesNotContain("CHALLENGE FRIEND", end); // offline: no friends
		string next = Run("click NEXT TRACK", "frames 2", "frames 60");
		Assert.Equal(("DummyScene", 1, 1), (Application.loadedLevelName, GameController.ActualWorld, GameController.ActualLevel));
		Assert.Equal("MainCam_Start_West_Level01", RigidController.animationString);
		Assert.Contains("West - Choices", next);
		// World 2, level 8 is North's last track, so next comes world 3, East.
		Level(2, 8);
		Race(50);
		Run("click NEXT TRACK", "frames 2");
		Assert.Equal((3, 1), (GameController.ActualWorld, GameController.ActualLevel));
	}

	[Fact]
	public void J29_EndScreen_FinalCupShownOnceAfterTheGameIsFinished()
	{
		// Only HasFinishedTheGame is set, so the cup has not been shown yet.
		File.WriteAllLines(PrefsFile, new[] { "HasFinishedTheGame\ti\t1", "FirstLaunch\ti\t1" });
		Level(1, 3);
		ToPlay();
		string cup = Run("hit floor", "enter EndLevel", "frames 200");
		Assert.Contains("Texture [0,0 480x320] <final_cup>", cup);
		Run("click YOU COMPLETED ALL THE TRACKS", "frames 2");
		// Dismissing the cup returns to the logo screen and records the cup as shown.
		Assert.Equal(("logoscreen", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("HasCupShownUpOnce")));
	}

	[Fact]
	public void J30_TutorialLessons_EachTriggerPausesWithItsLesson_OkLetsRollResumes()
	{
		Start("DummyTutorial");
		Assert.Equal("MainCam_Start_Tutorial", Get<Animation>("Main Camera").clip.name);
		ToPlay();
		string lesson = Run("enter TutorialTrigger7", "frames 2");
		Assert.Contains("This advice means you need to press one of the jump buttons", lesson);
		Assert.Contains("Texture [208,51 64x64] <BalloonHoleDanger>", lesson);
		Assert.Contains("sound TutorialTrigger7: lesson", lesson);
		Assert.Equal(0f, Time.timeScale);
		Run("click OK, LET'S ROLL!", "frames 2");
		// Accepting a lesson resumes play. tutHole records the hole lesson.
		Assert.Equal((1f, 2), (Time.timeScale, RigidController.tutHole));
		// Trigger 7 does not pause a second time once its lesson has been shown.
		Assert.DoesNotContain("Window", Run("enter TutorialTrigger7", "frames 1"));
		for (int type = 0; type <= 8; type++)
		{
			Run("enter TutorialTrigger" + type, "frames 1");
			// Every trigger pauses for its lesson except 7 and 8.
			Assert.Equal(type == 7 || type == 8 ? 1f : 0f, Time.timeScale); // 8 is a second curve lesson
			Run("click OK, LET'S ROLL!", "frames 1");
		}
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void J28_J29_TutorialDone_WellDoneAndExitTutorial()
	{
		Start("DummyTutorial");
		ToPlay();
		string done = Run("hit floor", "enter EndLevel", "frames 200");
		Assert.Contains("WELL DONE !!!", done);
		Assert.Equal(1, PlayerPrefs.GetInt("HasFinishedTutorial"));
		Assert.Contains("UpdateAchievement(221294, 100, True)", OpenFeint.Calls);
		Run("click EXIT TUTORIAL", "frames 2");
		Assert.Equal("DummyMenu", Application.loadedLevelName);
	}

	[Fact]
	public void J31_DeathAndRespawn_FalloutAtStartResetsTimer_CrashRespawnsAtLastCheckpoint()
	{
		Level();
		ToPlay();
		// Falling out soon after the start resets the timer's start to the current time, so
		// playTime restarts near zero.
		Run("hit floor", "frames 100", "enter FalloutDeath");
		Assert.Equal(Time.time, GUITimer.startTime);
		Run("frames 1");
		Assert.True(GUITimer.playTime < 0.03f);
		// Crashing after checkpoint 2 leaves a crumble effect. Fifty-one frames later the ball is
		// back at the checkpoint lifted by one unit, with full health and the timer not reset.
		Run("enter checkpoint2", "frames 2", "enter dangerHole", "frames 10", "part floor", "place 40 -10 50", "hit floor");
		Assert.NotNull(GameObject.Find("sbriciola(Clone)"));
		float timerStart = GUITimer.startTime;
		Run("frames 51");
		Assert.Equal(GameObject.Find("checkpoint2").transform.position + Vector3.up, Ball.position);
		Assert.Equal((0, 12, timerStart), (RigidController.AboutToDie, ThirdPersonStatus.health, GUITimer.startTime));
		Assert.Equal(0, Get<DangerTrigger>("dangerHole").elapsedTime); // set to 500 by Die, re-armed by its next Update
		Assert.NotNull(GameObject.Find("checkpoint2/ParticleRing(Clone)"));
	}

	[Fact]
	public void J32_RaceTimer_TextFadeInFadeOutAndTimeBonus()
	{
		Start("DummyMenu");
		Run("frames 60", "click NEW GAME", "frames 60", "click SOUTH", "frames 60", "click PLAY", "frames 2");
		ToPlay();
		Assert.Equal(149f, Get<GUIText>("GUItime").pixelOffset.y);
		// 200 frames at 0.02 s each come to 4 s.
		Assert.Matches("GUIText GUItime: 0'0[34]''\\.\\d\\d", Run("hit floor", "frames 200"));
		Assert.Equal(4f, GUITimer.playTime, 2);
		Run("frames 5");
		Assert.Equal((1f, false), (Get<GUIText>("GUItime").material.color.a, GUITimer.fadeIn));
		Run("call Player GiveTime 5", "call Player GiveTime 1", "frames 1"); // 5 s is more than the race has run
		// 4.12 s ran (4 s + 6 frames). The 5-second bonus is larger than that and leaves no trace,
		// while the 1-second bonus gives 3.12.
		Assert.Equal(3.12f, GUITimer.playTime, 2);
		Run("call GUItime Fade", "frames 201");
		Assert.Equal((0f, false), (Get<GUIText>("GUItime").material.color.a, GUITimer.fadeOut));
	}

	[Fact]
	public void J33_SpeedTextAndHudFadeOnIPad_SkinStylesTexturesAndEndTime()
	{
		Level(width: 1024, height: 768);
		ToPlay();
		GUIHUD hud = Get<GUIHUD>("GUIHUD");
		// The iPad layout uses its own texture, insets and fonts.
		Assert.Equal(("maingui", new Rect(-512f, 284f, 1024f, 98f)), (Get<GUITexture>("GUIHUD").texture.name, Get<GUITexture>("GUIHUD").pixelInset));
		Assert.Equal(("RedButton", -4, "BlueButton"), (hud.redStyle.name, hud.redStyle.overflow.top, hud.blueStyle.name));
		Assert.Equal((new Vector2(462f, -315f), "iPadfont"), (Get<GUIText>("GUImph").pixelOffset, Get<GUIText>("GUImph").font.name));
		Run("frames 110", "push 0 0 3");
		// 110 frames into play the HUD fades to a third and the speed gauge to two thirds.
		Assert.Equal((0.33f, 0.66f), (Get<GUITexture>("GUIHUD").color.a, Get<GUITexture>("GUImphg").color.a));
		Assert.Contains("GUIText GUImph: 12", Run("frames 1"));
		Run("hit floor", "enter EndLevel", "frames 200");
		Assert.Equal((new Vector2(512f, -18f), "iPadfont"), (Get<GUIText>("ENDtime").pixelOffset, Get<GUIText>("ENDtime").font.name));
	}

	[Fact]
	public void J34_RankLine_OrdinalWhenRankedThenNotRanked()
	{
		Level();
		GameController.PlayerRank = 22;
		GameController.PlayerScore = "0'50''.00";
		GameController.firstOnActualTrackScore = "0'40''.00";
		ToPlay("login Ann");
		// A rank of 22 gets its ordinal suffix, and the line also shows the player's best and the
		// world record.
		Assert.Contains("GUIText GUIfps: Your rank: 22nd Your best: 0'50''.00 WR: 0'40''.00", Run("frames 30"));
		Assert.True(Get<GUITexture>("GUIHUDbottom").enabled);
		GameController.PlayerRank = 0;
		// Rank 0 reads "Not ranked" and drops the player's best from the line.
		Assert.Contains("GUIText GUIfps: Your rank: Not ranked  WR: 0'40''.00", Run("frames 30"));
	}

	[Fact]
	public void J35_TiltIndicators_PointerFollowsDirAndScoreText()
	{
		Level();
		ToPlay();
		Run(Calibrate, TapCalibrate, "frames 2", "tilt 0.3 0.3 -0.9");
		// The tilt pointer moves from the centre in step with dir, and the score text shows dir's
		// two components.
		Assert.Contains("GUITexture GUIbolla [194.6,146.4 11x11]", Run("hit floor", "frames 40"));
		Assert.Equal("x: -0.225 | z:0.225", Get<GUIText>("GUIscore").text);
	}

	[Fact]
	public void J36_StatusCalls_DamageDiesByMessageHealthCapItemsAndSuperMoves()
	{
		Level();
		ToPlay();
		// Damage of 5 takes health from 12 to 7 and plays the struck sound.
		Assert.Contains("sound Player: struck", Run("hit floor", "call Player ApplyDamage 5", "frames 1"));
		Assert.Equal(7, ThirdPersonStatus.health);
		Run("call Player AddHealth 9");
		// Health added is capped at 12: 7 + 9 stops at 12.
		Assert.Equal(12, ThirdPersonStatus.health);
		Run("place 3 1 3", "call Player ApplyDamage 20");
		// Damage past zero kills the ball and respawns it at the start.
		Assert.Equal((12, new Vector3(0f, 1.5f, 0f)), (ThirdPersonStatus.health, Ball.position));
		// Finding 2 items with none to collect leaves -2 remaining.
		Assert.Contains("Player.GetRemainingItems = -2", Run("call Player FoundItem 2", "call Player GetRemainingItems"));
		Run("call Player SuperSpeed 0 0 1 100");
		Assert.Equal(new Vector3(0f, 0f, 2f), Ball.velocity);
		Run("call Player SuperBreak 0");
		// SuperBreak stops both the linear and the angular motion.
		Assert.Equal((Vector3.zero, Vector3.zero), (Ball.velocity, Ball.angularVelocity));
	}

	[Fact]
	public void MenuSession_PlaysATrackToItsEndScreenAndBackToTheMenu()
	{
		Start("DummyMenu");
		Run("frames 60", "click NEW GAME", "frames 60", "click SOUTH", "frames 60", "click PLAY", "frames 2");
		Assert.Equal(("DummyScene", "MainCam_Start_South_Level01"), (Application.loadedLevelName, Get<Animation>("Main Camera").clip.name));
		// The whole session goes from the menu through a track and its end screen back to the
		// menu, unlocking South1 on the way.
		Run("tap2", "frames 150", "hit floor", "push 0 0 8", "frames 50", "enter EndLevel", "frames 200", "click MAIN MENU", "frames 2");
		Assert.Equal(("DummyMenu", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("South1_unlocked")));
	}
}
