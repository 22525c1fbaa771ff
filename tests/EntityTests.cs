// Jobs J37-J54: the props, movers, triggers and camera scripts of a level (built by example/LevelEntities.cs into the
// level scene), met by the ball through the host's trigger and collision events, tilt, touches and frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a scene with Start and drives it with Run command strings. The assertions then
/// read the scene's objects by the names the level gives them, so renaming an object in the level
/// breaks these tests.
/// </summary>
public class EntityTests : GameTest
{
	// The level with its intro skipped: the ball plays from the spawn point, on the floor.
	void Play()
	{
		Start("DummyScene");
		Run("frames 2", "key space", "frames 160", "hit floor");
	}

	/// <summary>
	/// The ball is looked up again on each access. After a restart or a new Start this reads the
	/// new Player, not one held from before.
	/// </summary>
	static Rigidbody Ball => GameObject.Find("Player").rigidbody;

	static Vector3 Pos(string name) => GameObject.Find(name).transform.position;

	/// <summary>
	/// The main texture's offset on the shared material is where the UV animation scripts show
	/// their current tile.
	/// </summary>
	static Vector2 Offset(string name) => GameObject.Find(name).renderer.sharedMaterial.GetTextureOffset("_MainTex");

	// Runs the frames one by one; the least and greatest value each reading took.
	(float min, float max)[] Ranges(int frames, params Func<float>[] readings)
	{
		(float min, float max)[] ranges = readings.Select(r => (r(), r())).ToArray();
		// Each range is seeded with the reading taken before the first frame, so the starting
		// value counts toward the minimum and maximum.
		for (int i = 0; i < frames; i++)
		{
			Run("frames 1");
			for (int j = 0; j < readings.Length; j++)
			{
				float value = readings[j]();
				ranges[j] = (Math.Min(ranges[j].min, value), Math.Max(ranges[j].max, value));
			}
		}
		return ranges;
	}

	[Fact]
	public void J37_TimeBonusMovesTheTimerStartShowsItsCopy_HealthPickup_BothGo()
	{
		Play();
		Run("frames 500");
		float start = GUITimer.startTime;
		string screen = Run("enter timebonus5", "frames 1");
		// Collecting the bonus moves the timer's start 5 seconds later, which gives the player 5
		// more seconds; the check allows 3 decimal places.
		Assert.Equal(start + 5f, GUITimer.startTime, 3);
		Assert.Contains("GUITexture GUItimebonus_5(Clone)", screen);
		Assert.Contains("sound at (45.0, 0.5, 40.0): timebonus", screen);
		Assert.False(GameObject.Find("timebonus5").renderer.enabled);
		int health = ThirdPersonStatus.health;
		Run("call Player ApplyDamage 5", "enter healthPickup", "frames 50");
		// Taking 5 damage and then the pickup leaves health 2 below where it was, so the pickup
		// gives back 3 here.
		Assert.Equal(health - 2, ThirdPersonStatus.health);
		// The chain of ?? is null only when all three objects are gone, so after 50 frames the
		// bonus, its GUI copy and the pickup must all have been removed.
		Assert.Null(GameObject.Find("timebonus5") ?? GameObject.Find("GUItimebonus_5(Clone)") ?? GameObject.Find("healthPickup"));
	}

	[Fact]
	public void J38_CheckpointActivatesWithItsAnimationDeactivatesThePreviousAndReArmsDangers()
	{
		Play();
		Run("enter dangerCurve");
		string screen = Run("enter checkpoint2", "frames 1");
		Respawn second = Get<Respawn>("checkpoint2");
		Assert.Same(second, Respawn.currentRespawn);
		Assert.True(second.particleEmitter.emit);
		// A visual's offset y tells its state: 0.5 for the active checkpoint and 1 for one not yet
		// activated.
		Assert.Equal(0.5f, GameObject.Find("checkpoint2/spawnCheckVisual").renderer.material.GetTextureOffset("_MainTex").y);
		Assert.Equal(1f, GameObject.Find("checkpoint3/spawnCheckVisual").renderer.material.GetTextureOffset("_MainTex").y);
		Assert.Contains("sound checkpoint2: checkpointLoop", screen);
		Assert.Contains("sound at (40.0, 0.0, 60.0): checkpointActivate", screen);
		Assert.True(GameObject.Find("Main Camera/GUIFcheckpoint").renderer.enabled);
		// Activating a checkpoint re-arms the dangers: the curve danger's elapsed time goes back
		// to 0 and its balloon is hidden.
		Assert.Equal(0, Get<DangerTrigger>("dangerCurve").elapsedTime);
		Assert.False(Get<GUITexture>("BalloonCurveDanger").enabled);
		Run("enter checkpoint3", "frames 140");
		Assert.Same(Get<Respawn>("checkpoint3"), Respawn.currentRespawn);
		// The previous checkpoint goes quiet once another is active: no particles and no loop
		// sound.
		Assert.False(second.particleEmitter.emit || second.audio.isPlaying);
		Assert.Null(GameObject.Find("Main Camera/GUIFcheckpoint"));
		Run("enter spawnPoint1START", "frames 1"); // back through the start
		Assert.Same(Get<Respawn>("spawnPoint1START"), Respawn.currentRespawn);
		Run("tap 20 20", "frames 2", "click RESTART", "frames 2"); // the level again, a while into the game: its animation from the first tile
		Assert.Equal(new Vector2(0f, 0.9375f), Offset("Main Camera/GUIFcheckpoint"));
	}

	[Fact]
	public void J39_CurveDangerShowsItsBalloonHidesAfter50FramesReArmsAfter500()
	{
		Play();
		GUITexture balloon = Get<GUITexture>("BalloonCurveDanger");
		// The balloon stays up through the 47th frame after the entry and is gone at the 48th.
		Assert.Contains("sound dangerCurve: dangerBeep", Run("enter dangerCurve", "frames 47"));
		Assert.True(balloon.enabled);
		Run("frames 1");
		Assert.False(balloon.enabled);
		// A second entry 48 frames after the first stays silent because the danger has not
		// re-armed yet.
		Assert.DoesNotContain("dangerBeep", Run("enter dangerCurve", "frames 400"));
		Assert.False(balloon.enabled);
		// This entry comes 1 + 47 + 1 + 400 + 52 = 500 frames after the first, so the danger beeps
		// and shows its balloon again.
		Assert.Contains("sound dangerCurve: dangerBeep", Run("frames 52", "enter dangerCurve", "frames 1"));
		Assert.True(balloon.enabled);
		Assert.False(Get<GUITexture>("BalloonHoleDanger").enabled);
	}

	[Fact]
	public void J40_SpeedPadAnimatesAndPushesTheBallForward()
	{
		Play();
		Vector2 offset = Offset("speedpad");
		Run("frames 5");
		// The change in offset is taken mod 0.75, so a wrap of the strip still reads as one step
		// of 0.125, the tile width the texture scale gives.
		Assert.Equal(0.125f, Math.Abs(Offset("speedpad").x - offset.x) % 0.75f, 3);
		Assert.Equal(new Vector2(0.125f, 1f), GameObject.Find("speedpad").renderer.sharedMaterial.GetTextureScale("_MainTex"));
		float vx = Ball.velocity.x;
		Assert.Contains("sound speedpad: speedpad", Run("enter speedpad", "screen"));
		// The pad adds 5 units per second of x velocity over one fixed step; with a step of 0.02
		// that is +0.1.
		Assert.Equal(vx + 5f * Time.fixedDeltaTime, Ball.velocity.x, 3);
	}

	[Fact]
	public void J41_AvalancheTriggerReleasesTheBoulderWhoseHitPushesTheBallAway()
	{
		Play();
		Rigidbody boulder = Get<Rigidbody>("boulder");
		Assert.True(boulder.isKinematic);
		string screen = Run("enter avalancheTrigger", "screen");
		Assert.False(boulder.isKinematic);
		// Releasing the boulder makes it dynamic and sends it off with an upward speed.
		Assert.True(boulder.velocity.y > 0f);
		Assert.Contains("sound avalancheTrigger: avalancheAlarm", screen);
		Assert.Contains("sound boulder: avalancheRoll", screen);
		float vx = Ball.velocity.x;
		screen = Run("hit boulder -1 0 0", "screen");
		// The boulder's hit is a push of 5000 in −x, divided by the ball's mass, over one fixed
		// step. For example, a mass of 100 and a step of 0.02 take 1 unit per second off the x
		// velocity.
		Assert.Equal(vx - 5000f / Ball.mass * Time.fixedDeltaTime, Ball.velocity.x, 2);
		Assert.Contains("sound boulder: boulderCrash", screen);
		Assert.Contains("sound boulder: boulderImpact", screen);
	}

	[Fact]
	public void J42_UfoTurnsOnceHitOrTriggeredAndHumsFromTheTrigger()
	{
		Play();
		Run("frames 50");
		Assert.Equal(0f, Get<Transform>("ufo").eulerAngles.y, 2);
		Run("hit ufo", "frames 50");
		// The ufo does not turn on its own. A hit starts the turn, which reaches 15 degrees of yaw
		// 50 frames later.
		Assert.Equal(15f, Get<Transform>("ufo").eulerAngles.y, 1);
		Assert.Contains("sound ufo: ufoHum", Run("enter ufoTrigger", "screen"));
		Assert.True(TrigUfo.activated);
	}

	[Fact]
	public void J43_TeleportHoldsTheBallCountsDownWithTheCameraThenMovesIt()
	{
		Play();
		string screen = Run("push 3 0 0", "stay teleport", "screen");
		Assert.Equal(Vector3.zero, Ball.velocity);
		Assert.Contains("sound teleport: teleport", screen);
		// While the teleport holds the ball, the camera sits 1.5 to the side of and 5 above it.
		Assert.Equal(Ball.position + new Vector3(1.5f, 5f, 0f), Pos("Main Camera"));
		Run("stay teleport 99");
		// At the end of the long stay the ball is parked at (0, 1.5, 0). The next stay plays the
		// sound again and moves the ball 1 above the destination, with the camera 3.5 above it.
		Assert.Equal(new Vector3(0f, 1.5f, 0f), Ball.position);
		Assert.Contains("sound teleport: teleport", Run("stay teleport", "screen"));
		Assert.Equal(Pos("teleportDestination") + Vector3.up, Ball.position);
		Assert.Equal(Pos("teleportDestination") + Vector3.up * 3.5f, Pos("Main Camera"));
		Assert.False(Ball.isKinematic);
	}

	[Fact]
	public void J44_RotatingGripsTurnRaiseDragLowerSpinLiftTheCameraAndRestore()
	{
		Play();
		string[] grips = { "carousel", "millRotor", "grip", "wheel" };
		float[] before = grips.Select(g => Get<Transform>(g).eulerAngles.y).ToArray();
		Run("frames 10");
		// Each turn is wrapped into −180..180 before rounding. A change of −3 gives (537 % 360) −
		// 180 = −3, and a wrapped change of 357 gives (897 % 360) − 180 = −3 as well, so the
		// grip's backward turn reads as −3 either way.
		Assert.Equal(new[] { 3f, 3f, -3f, 3f }, grips.Select((g, i) => (float)Math.Round((Get<Transform>(g).eulerAngles.y - before[i] + 540f) % 360f - 180f, 1)));
		Run("hit carousel", "stay carousel");
		Assert.Equal((0.5f, 5f, 6f), (Ball.drag, Ball.maxAngularVelocity, SpecialFollow.altezza));
		float height = Pos("Main Camera").y;
		Run("frames 100");
		Assert.True(Pos("Main Camera").y > height + 1f);
		Run("part carousel");
		// Leaving the carousel puts back the ball's normal drag 0.05, maximum spin 17 and camera
		// height 3.
		Assert.Equal((0.05f, 17f, 3f), (Ball.drag, Ball.maxAngularVelocity, SpecialFollow.altezza));
		Run("hit wheel", "stay wheel");
		Assert.Equal((1f, 2f, 1f), (Ball.drag, Ball.angularDrag, Ball.maxAngularVelocity));
		Run("part wheel", "hit grip", "stay grip");
		Assert.Equal((1f, 1f), (Ball.drag, Ball.maxAngularVelocity));
		Run("part grip", "hit millRotor", "stay millRotor");
		Assert.Equal((0.5f, 6f), (Ball.drag, SpecialFollow.altezza));
		// Hiding the mill rotor stops its particles and its turning, and showing it again brings
		// both back.
		Run("part millRotor", "hidden millRotor");
		Assert.Equal((0.05f, 17f), (Ball.drag, Ball.maxAngularVelocity));
		Assert.False(Get<ParticleEmitter>("millParticles").emit);
		Quaternion stopped = Get<Transform>("millRotor").rotation;
		Run("frames 10");
		Assert.Equal(stopped, Get<Transform>("millRotor").rotation);
		Run("visible millRotor");
		Assert.True(Get<ParticleEmitter>("millParticles").emit && Get<MillRotor>("millRotor").enabled);
	}

	[Fact]
	public void J45_LiftsTravelPauseWithAClangTriggerFollowTheBallAndTheMetroSpeedsUp()
	{
		Start("DummyScene");
		string screen = Run("frames 55");
		// The lift pauses at the top, between 0.5 and 0.51, with a clang. It is still there 100
		// frames later, and it starts down with the motor sound.
		Assert.InRange(Pos("lift").y, 0.5f, 0.51f);
		Assert.Contains("sound lift: clang", screen);
		Run("frames 100");
		Assert.InRange(Pos("lift").y, 0.5f, 0.51f);
		Assert.Contains("sound lift: liftMotor", Run("frames 60"));
		Assert.True(Pos("lift").y < 0.45f);
		Run("frames 60");
		Assert.Equal(0f, Pos("lift").y, 1);
		Run("enter liftTrigger", "frames 50");
		// The trigger lift rises to 1.5 while the ball is on it and stays at that height for 20
		// frames after the ball leaves.
		Assert.Equal(1.5f, Pos("liftTrigger").y, 1);
		Assert.Equal(6f, SpecialFollow.altezza);
		Run("leave liftTrigger", "frames 20");
		Assert.Equal(1.5f, Pos("liftTrigger").y, 1);
		(float min, float max) zx = Ranges(300, () => Pos("liftZX").x)[0];
		// Over 300 frames the ZX lift travels between x 105 and 106.2.
		Assert.InRange(zx.min, 104.99f, 105f);
		Assert.InRange(zx.max, 106.2f, 106.21f);
		Run("hit liftZX", "stay liftZX");
		Assert.Equal((1f, 5f), (Ball.drag, SpecialFollow.altezza));
		Run("key space", "frames 160", "hit floor", "tilt 0 0 -1", "tap 450 20", "frames 2", "tilt 0 -0.2 -1", "hit metro", "frames 30");
		Assert.True(Pos("metro").x > 110.8f);
		Run("part metro", "frames 10");
		float x = Pos("metro").x;
		// The ball is placed at the metro's current x. This leaves its speed step at 19, and the
		// bumper's hit sounds without moving the metro.
		Run("place " + x + " 0.5 41.4", "frames 1");
		Assert.Equal(19f, Get<LiftMoverZXtrigger>("metro").speedstep, 0);
		Assert.Contains("sound metroBumper: metroBump", Run("hit metroBumper", "screen"));
		Assert.Equal(x, Pos("metro").x);
	}

	[Fact]
	public void J46_MoversAndLightsGoBackAndForthBetweenTheirLimits()
	{
		Start("DummyScene");
		(float min, float max)[] ranges = Ranges(600, () => Pos("cloud").x, () => Pos("objectMover").x, () => Pos("objectMover2").z,
			() => Pos("lightMover").x, () => Pos("screenLight").x, () => Get<Light>("fireLight").range);
		// The first five movers swing symmetrically, from −limit to +limit, and may overshoot by
		// up to 0.25.
		float[] limits = { 24f, 12f, 24f, 32f, 25f };
		for (int i = 0; i < limits.Length; i++)
		{
			Assert.InRange(ranges[i].max, limits[i], limits[i] + 0.25f);
			Assert.InRange(ranges[i].min, -limits[i] - 0.25f, -limits[i]);
		}
		// The fire light's range is not symmetric about zero, so it is checked on its own, between
		// about 5 and 25.
		Assert.InRange(ranges[5].max, 25f, 25.5f);
		Assert.InRange(ranges[5].min, 4.5f, 5f);
	}

	[Fact]
	public void J47_RotatorsTurnWhileVisible()
	{
		Start("DummyScene");
		Run("frames 50");
		// The rotator turns 90 degrees about z and the slow one 30 degrees about y in 50 frames.
		// While hidden, neither moves.
		Assert.Equal(90f, Get<Transform>("rotator").eulerAngles.z, 1);
		Assert.Equal(30f, Get<Transform>("rotatorSlow").eulerAngles.y, 1);
		Run("hidden rotator", "hidden rotatorSlow", "frames 50");
		Assert.Equal(90f, Get<Transform>("rotator").eulerAngles.z, 1);
		Assert.Equal(30f, Get<Transform>("rotatorSlow").eulerAngles.y, 1);
		Run("visible rotator", "frames 50");
		// Only the rotator is shown again, so only it goes on, reaching 180.
		Assert.Equal(180f, Get<Transform>("rotator").eulerAngles.z, 1);
	}

	[Fact]
	public void J48_DroppablePinStopsOnTheFloorThenTouchAndHitPlayIt()
	{
		Start("DummyScene");
		// While it falls, the pin does not play its hit sound when the ball enters.
		Assert.DoesNotContain("pinHit", Run("frames 10", "enter pin", "screen"));
		Run("frames 50");
		Assert.False(Get<DroppableMover>("pin").enabled);
		// By frame 60 the pin has landed between 0.75 and 0.95 and its mover has switched off. It
		// is still there 20 frames later.
		Assert.InRange(Pos("pin").y, 0.75f, 0.95f);
		Run("frames 20");
		Assert.InRange(Pos("pin").y, 0.75f, 0.95f);
		Assert.Contains(": pinHit", Run("enter pin", "screen"));
		// Entering the pin plays its sound only once, and the pin stays kinematic. A hit plays the
		// sound again and hands the pin to physics.
		Assert.DoesNotContain("pinHit", Run("enter pin", "screen"));
		Assert.True(Get<Rigidbody>("pin").isKinematic);
		Assert.Contains(": pinHit", Run("hit pin", "screen"));
		Assert.False(Get<Rigidbody>("pin").isKinematic);
	}

	[Fact]
	public void J49_TrafficCarsLoopInTheirLanes_AnimationLoops_HammerPushed_SirenTurnsOnItsPula()
	{
		Start("DummyScene");
		GameObject[] cars = PlayerLoop.Objects.Where(go => go.name == "CarBlue(Clone)").ToArray();
		// Four car copies stand in lanes 1.2 apart in x, from 138.2 to 141.8.
		Assert.Equal(new[] { 138.2f, 139.4f, 140.6f, 141.8f }, cars.Select(c => (float)Math.Round(c.transform.position.x, 2)));
		AnimationState take = Get<Animation>("trafficAnim")["Take 001"];
		(float min, float max)[] ranges = Ranges(300, () => cars[0].transform.position.z, () => cars[3].transform.position.z, () => take.time);
		Assert.InRange(ranges[0].max, 67f, 67.7f); // lane limits 0 and 27, each up to 0.5 further
		Assert.InRange(cars[0].transform.position.z, 40f, 48f);
		Assert.InRange(ranges[1].min, 39.2f, 40f);
		Assert.InRange(ranges[2].max, 8.5f, 8.6f);
		Assert.InRange(take.time, 3.5f, 4.5f);
		// The hammer's x velocity must be 1000 times the fixed step, as written here: 100000 over
		// 100, applied for one step.
		Assert.Equal(100000f / 100f * Time.fixedDeltaTime, Get<Rigidbody>("hammer").velocity.x);
		Assert.True(Get<Rigidbody>("police").isKinematic);
		// The siren sits 0.33 above the pula and has been turned away from the identity rotation.
		Assert.Equal(Pos("pula") + new Vector3(0f, 0.33f, 0f), Pos("siren"));
		Assert.NotEqual(Quaternion.identity, GameObject.Find("siren").transform.rotation);
	}

	[Fact]
	public void J50_CamerasAndFollowers()
	{
		Play();
		Assert.Equal(60f, Get<Camera>("Main Camera").fieldOfView);
		Run("place 5 1.5 5", "frames 100");
		// With camera tilt on, the camera stands straight over the placed ball, between 4.5 and 5
		// high.
		Assert.Equal((5f, 5f), (Pos("Main Camera").x, Pos("Main Camera").z));
		Assert.InRange(Pos("Main Camera").y, 4.5f, 5f);
		Assert.Equal(new Vector3(5f, 3.737f, 5f), Pos("ballLight"));
		Assert.Equal(new Vector3(5f, 3.007f, 5f), Pos("BlobShadow"));
		// The smooth camera keeps the ball's x and mirrors its z.
		Assert.Equal((5f, -5f), (Pos("smoothCamera").x, Pos("smoothCamera").z));
		Run("tilt 0 0 -1", "tap 450 20", "frames 2", "tilt 0 -0.2 -1", "frames 30");
		Assert.InRange(Pos("Main Camera").x, 4.9f, 4.95f);
		Run("enter millCameraZone", "frames 1");
		Assert.Equal((3f, 5f), (SpecialFollow.altezza, SpecialFollow.distanza));
		// The mill zone sets height 3 and distance 5 and moves the camera to about x 9.9. Leaving
		// the zone sets height 2 and distance 0.
		Assert.InRange(Pos("Main Camera").x, 9.9f, 9.95f);
		Run("leave millCameraZone", "frames 1");
		Assert.Equal((2f, 0f), (SpecialFollow.altezza, SpecialFollow.distanza));
		GameController.ActualWorld = 5;
		// World 5 and a 1024×768 screen give music, a field of view of 75, a moved level GUI, and
		// the bSkybox_ipad copy at the camera instead of aSkybox.
		Start("DummyTutorial", 1024, 768);
		Assert.Contains("sound Main Camera: music", Run("frames 2"));
		Assert.Equal(75f, Get<Camera>("Main Camera").fieldOfView);
		Assert.Equal(new Vector3(-0.87f, -0.668f, 0.95f), SpecialFollow.hlevelgui.transform.localPosition);
		Assert.Null(GameObject.Find("aSkybox"));
		Assert.Equal(Pos("Main Camera"), Pos("bSkybox_ipad(Clone)"));
		File.WriteAllLines(PrefsFile, new[] { "FirstLaunch\ti\t1", "CameraTiltBolInt\ti\t0" }); // camera tilt off
		Play();
		Run("place 5 1.5 5", "enter millCameraZone", "frames 1");
		// With camera tilt off, the mill zone puts the camera at exactly x 10, where with tilt on
		// it stopped just short of it.
		Assert.Equal(10f, Pos("Main Camera").x);
	}

	[Fact]
	public void J51_UvAnimationsStepTheirTilesAndTheBoostBarShowsTankAndHydrogen()
	{
		Play();
		Run("frames 7");
		foreach (string name in new[] { "textAnim", "textureAnim" })
		{
			// Both animations show tile (int)(time × 8) mod 8 out of 8. For example, at time 0.9,
			// 7.2 truncates to 7, giving an offset of 0.875.
			Assert.Equal(new Vector2((int)(Time.time * 8f) % 8 / 8f, 0f), Offset(name));
		}
		Assert.Equal(Vector2.zero, Offset("levelChoice"));
		Assert.Equal(new Vector2(0.125f, 1f), GameObject.Find("levelChoice").renderer.sharedMaterial.GetTextureScale("_MainTex"));
		Assert.Equal(Ball.position + new Vector3(0f, 0.5f, 0f), Pos("birds"));
		Assert.Equal(new Vector2(0.5f, 0.5f), GameObject.Find("birds").renderer.sharedMaterial.GetTextureScale("_MainTex"));
		Material bar = GameObject.Find("boostBar").renderer.sharedMaterial;
		Assert.Equal(new Color(0.3f, 0.588f, 0.9f), bar.color);
		Assert.Equal(Vector2.zero, bar.GetTextureOffset("_MainTex"));
		Run("hold 30 300", "frames 95");
		// Holding the boost drains hydrogen to between 1 and 8. The bar's tile then steps from
		// 0.75 to 0.875 over 20 more frames.
		Assert.InRange(GameController.HydrogenLeft, 1, 8);
		Assert.Equal(0.75f, bar.GetTextureOffset("_MainTex").x);
		Run("frames 20");
		Assert.Equal(0.875f, bar.GetTextureOffset("_MainTex").x);
	}

	[Fact]
	public void J52_TrailMadeOnStartGoneOnDisable_RespawnSpawnsAParticleRing()
	{
		Play();
		GameObject[] trails = PlayerLoop.Objects.Where(go => go.name == "Trail").ToArray();
		Assert.NotEmpty(trails);
		Assert.All(trails, t => Assert.Equal("trailMaterial", t.renderer.sharedMaterial.name));
		Run("enter timebonus1", "frames 60");
		Assert.Null(GameObject.Find("timebonus1"));
		// Collecting timebonus1 removes it, and with it goes exactly one Trail object.
		Assert.Equal(trails.Length - 1, PlayerLoop.Objects.Count(go => go.name == "Trail"));
		Run("place 40 1 40", "enter FalloutDeath");
		// Falling out puts the ball 1 above the start spawn point and spawns a particle ring
		// there.
		Assert.Equal(Pos("spawnPoint1START") + Vector3.up, Ball.position);
		ParticleEmitter ring = GameObject.Find("spawnPoint1START/ParticleRing(Clone)").particleEmitter;
		Assert.Single(ring.particles);
		Vector3 fromCentre = ring.particles[0].position - Pos("spawnPoint1START");
		Assert.Equal(0f, fromCentre.y, 3);
		// The ring's one particle lies level with the spawn point, 1 to 2 away from it, and moves
		// at speed 2.
		Assert.InRange(fromCentre.magnitude, 1f, 2f);
		Assert.Equal(2f, ring.particles[0].velocity.magnitude, 3);
	}

	[Fact]
	public void J53_WhooAreaPlaysWhenTheBallEnters()
	{
		Play();
		Assert.Contains("sound whooArea: whoo", Run("enter whooArea", "screen"));
	}

	[Fact]
	public void J54_ResetMakesTriggerCollidersAndGizmosDrawTheIcons()
	{
		Start("DummyScene");
		Assert.True(Get<BoxCollider>("dangerHole").isTrigger && Get<SphereCollider>("timebonus5").isTrigger && Get<BoxCollider>("FalloutDeath").isTrigger
			&& Get<SphereCollider>("speedpad").isTrigger && Get<BoxCollider>("whooArea").isTrigger && Get<BoxCollider>("ufoTrigger").isTrigger);
		// The boulder, the pin and the police car keep solid colliders, unlike the trigger objects
		// checked above.
		Assert.False(Get<SphereCollider>("boulder").isTrigger || Get<BoxCollider>("pin").isTrigger || Get<SphereCollider>("police").isTrigger);
		string icons = Run("gizmos");
		foreach (string icon in new[] { "fall_ballon (50.0, 0.0, 40.0)", "slope_balloon (52.0, 0.0, 40.0)", "curve_ballon (54.0, 0.0, 40.0)",
			"generic_ballon (56.0, 0.0, 40.0)", "griglia (40.0, 0.0, 60.0)", "griglia (40.0, 0.0, 70.0)", "playerIcon.tiff (40.0, 0.0, 30.0)" })
		{
			Assert.Contains("gizmo " + icon, icons);
		}
		// No gizmo may be drawn at (0, 0.5, 0).
		Assert.DoesNotContain("(0.0, 0.5, 0.0)", icons);
	}
}
