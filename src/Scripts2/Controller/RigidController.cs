/*
 * Drives the player ball in a Unity level. It reads tilt or mouse steering, turns it into sideways
 * gravity, and handles jumping, boosting, landings, falls, idle sleep, the intro camera countdown,
 * the pause and tutorial windows, and the end-of-level sequence. Start looks up the scene objects
 * and GameController settings that every later callback uses, so it must run before OnGUI, Update
 * or FixedUpdate touch them. Update filters input into the shared static dir. FixedUpdate applies
 * dir, advances the step counters (animtimer, levelEndCounter, AboutToDie, isDrunk) and moves
 * playerstate from stand-by to playing. OnGUI draws menus keyed off those counters and flags, and
 * LevelCompleted, which nothing in this class calls, switches to waiting-for-load and records
 * scores.
 */
using System;
using System.Linq;
using System.Text;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// The attribute guarantees only the Rigidbody. The code also uses this.collider, this.audio and,
/// for non-default balls, a SphereCollider on the same object, so those must already be present.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[Serializable]
public class RigidController : MonoBehaviour
{
	/// <summary>
	/// Sets defaults that Start later partly overrides from GameController (multiplierForce,
	/// BallMass, smooth and the device offsets). constantFixedTime is the number of fixed steps per
	/// second. Every frame-count threshold in the class is written as a multiple of it, so at
	/// timeScale 1, 3 * constantFixedTime = 150 steps is three seconds.
	/// </summary>
	public RigidController()
	{
		this.maxSpeed = 17;
		this.jumpSpeed = 500;
		this.constantFixedTime = 50;
		this.fingerCount = 0;
		this.levelEndCounter = 0;
		this.inAirCounter = 0;
		this.contactOldY = 0;
		this.groundedTime = 0;
		this.state = 0;
		this.jumpLimit = 0;
		this.ispaused = false;
		this.ispausedtutorial = false;
		this.isLoading_gone = false;
		this.hasLoadStarted = false;
		// Positive infinity means "no previous sample yet". Update skips smoothing on the first
		// frame instead of lerping from a meaningless value.
		this.lastZ = Single.PositiveInfinity;
		this.lastX = Single.PositiveInfinity;
		this.fAsleep = false;
		this.fAsleep_timer = 0;
		this.isLoading = false;
		this.neverDiedSession = true;
		this.LowPassKernelWidthInSeconds = 0.1f;
		this.AccelerometerUpdateInterval = 1f / 60f;
		// (1/60) / 0.1 ≈ 0.167. Each accelerometer sample moves the filtered value about one sixth
		// of the way toward the new reading.
		this.LowPassFilterFactor = this.AccelerometerUpdateInterval / this.LowPassKernelWidthInSeconds;
		this.lowPassValue = Vector3.zero;
		this.IphoneAcc = Vector3.zero;
		this.BallMass = 2f;
		this.multiplierForce = 50f;
		this.smooth = 5f;
		this.PM = new PhysicMaterial[8];
		this.stringhe = new string[8];
		this.playerstate = 0;
		// playerstate takes one of these three values: -1 waiting for the next level to load, 0
		// stand-by during the intro camera, 1 playing. All state checks compare against these
		// fields rather than literals.
		this.waitingForLoad = -1;
		this.activeStandBy = 0;
		this.activeForPlaying = 1;
		// Pixel offsets for on-screen buttons. Start replaces them per device: 23/30 on iPad,
		// 18/25 on fourth-gen, 0 otherwise.
		this.ipadbutoff = 23;
		this.ipadbutxoff = 30;
		this.gen4Off = 0;
	}

	/// <summary>
	/// Set for at most one fixed step. FixedUpdate clears it at the start of each step and consumes
	/// it in the same step when a jump fires.
	/// </summary>
	public static bool jump = false;

	/// <summary>
	/// Height of the ball when it last lost all contacts. The next landing measures the fall
	/// against it, and Start, the pause buttons and OnCollisionExit refresh it.
	/// </summary>
	public static float inAirOldY = 0f;

	/// <summary>
	/// 0 means not dizzy. Any positive value is a step counter that FixedUpdate advances through
	/// the dizzy phases and resets after 500.
	/// </summary>
	public static int isDrunk = 0;

	/// <summary>
	/// 0 means alive. A crash landing sets it to 1, and FixedUpdate then counts it up; past 50 it
	/// restores the ball and calls Die.
	/// </summary>
	public static int AboutToDie = 0;

	public static bool InvertControls = false;

	/// <summary>
	/// True while at least one collision is active, as tracked by the state counter in the
	/// collision callbacks.
	/// </summary>
	public static bool grounded = false;

	/// <summary>
	/// Tutorial panel flags. A value of 1 makes OnGUI freeze time and show the matching panel, and
	/// the panel's OK button moves it to 2 so it is not shown again. Start resets all of them to 0
	/// for the tutorial level.
	/// </summary>
	public static int tutStarted = 0;

	public static int tutHud = 0;

	public static int tutCheck = 0;

	public static int tutCurve = 0;

	public static int tutHole = 0;

	public static int tutSlope = 0;

	public static int tutDanger = 0;

	public static int tutTimeBonus = 0;

	/// <summary>
	/// On iPhone it seeds the low-pass filter with the current reading, so filtering does not ramp
	/// up from zero. It also fixes the landscape-left orientation and stops the screen from
	/// dimming. Elsewhere it locks and hides the cursor, because mouse movement is the steering
	/// input in Update. The ThirdPersonStatus found here is used later without checks for sounds,
	/// health and death, so the scene needs one.
	/// </summary>
	public void Awake()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			this.lowPassValue = iPhoneInput.acceleration;
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
			iPhoneSettings.screenCanDarken = false;
			iPhoneKeyboard.autorotateToPortrait = false;
			iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
			iPhoneKeyboard.autorotateToLandscapeRight = false;
			iPhoneKeyboard.autorotateToLandscapeLeft = false;
		}
		else
		{
			this.lowPassValue = Vector3.zero;
			Screen.lockCursor = true;
			Screen.showCursor = false;
		}
		this.thirdPersonS = (ThirdPersonStatus)UnityEngine.Object.FindObjectOfType(typeof(ThirdPersonStatus));
		if (!this.thirdPersonS)
		{
			Debug.Log("No link to Level Status");
		}
		RigidController.InvertControls = false;
	}

	/// <summary>
	/// One-time level setup. It refills hydrogen, swaps in the chosen ball model and physic
	/// material, caches every named HUD object, builds the intro animation name and track texts,
	/// and then lays out the GUI for the detected device. Every GameObject.Find here expects its
	/// name to exist in the scene, since later code dereferences the results directly.
	/// </summary>
	public void Start()
	{
		PlayerPrefs.SetInt("mbGameSession", 1);
		this.o_script = (GameController)UnityEngine.Object.FindObjectOfType(typeof(GameController));
		if (!this.o_script)
		{
			Debug.Log("No link to Game Status");
		}
		GameController.challengeLaunched = true;
		// Auto-refill tops the tank from the reserve. With capacity 100, 30 left and 200 in
		// reserve, it moves 70 and leaves 130 in reserve. With only 50 in reserve, the tank gets
		// 80 and the reserve drops to 0. Both values are saved right away.
		if (GameController.hAutoRefill == 1)
		{
			if (GameController.TotalHydrogen > checked(GameController.hTankCapacity - GameController.HydrogenLeft))
			{
				int refill = checked(GameController.hTankCapacity - GameController.HydrogenLeft);
				GameController.TotalHydrogen = checked(GameController.TotalHydrogen - refill);
				GameController.HydrogenLeft = GameController.hTankCapacity;
			}
			else
			{
				GameController.HydrogenLeft = checked(GameController.HydrogenLeft + GameController.TotalHydrogen);
				GameController.TotalHydrogen = 0;
			}
			PlayerPrefs.SetInt("NumSvL", GameController.HydrogenLeft);
			PlayerPrefs.SetInt("NumTvL", GameController.TotalHydrogen);
		}
		// The default ball's two meshes are always looked up first, because their parent transform
		// is the spawn position and the new parent for any replacement ball model.
		this.playermetal = GameObject.Find("Grey_color");
		this.playerblue = GameObject.Find("blue_glow");
		Transform parent = this.playermetal.transform.parent;
		// PhysMat 0 and 4 keep the default meshes (4 is recoloured red below). The other values
		// destroy them and instantiate a prefab, setting the sphere collider radius to match that
		// ball's size.
		if (GameController.PhysMat != 0 && GameController.PhysMat != 4)
		{
			UnityEngine.Object.Destroy(this.playermetal);
			UnityEngine.Object.Destroy(this.playerblue);
			this.playermetal = null;
			this.playerblue = null;
			SphereCollider sphereCollider = (SphereCollider)this.GetComponent(typeof(SphereCollider));
			switch (GameController.PhysMat)
			{
				case 1:
					this.playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballPin"), parent.position, parent.rotation);
					sphereCollider.radius = 0.4f;
					break;
				case 2:
					this.playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballGolf"), parent.position, parent.rotation);
					sphereCollider.radius = 0.45f;
					break;
				case 3:
					this.playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballTennis"), parent.position, parent.rotation);
					sphereCollider.radius = 0.6f;
					break;
				case 4:
					this.playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballTennis"), parent.position, parent.rotation);
					sphereCollider.radius = 0.6f;
					break;
				case 5:
					this.playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballBasket"), parent.position, parent.rotation);
					sphereCollider.radius = 0.85f;
					break;
				case 6:
					this.playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballBeach"), parent.position, parent.rotation);
					sphereCollider.radius = 0.9f;
					break;
				case 7:
					this.playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballSoccer"), parent.position, parent.rotation);
					sphereCollider.radius = 0.6f;
					// The soccer prefab is also scaled down to 1/16, unlike the other prefabs.
					this.playerobj.transform.localScale = new Vector3(0.0625f, 0.0625f, 0.0625f);
					break;
				default:
					break;
			}
			// The replacement is renamed, reparented under the original holder and put on layer 8,
			// so it moves with the ball like the default meshes did.
			this.playerobj.name = "playerobj";
			this.playerobj.transform.parent = parent;
			this.playerobj.layer = 8;
		}
		if (GameController.PhysMat == 4)
		{
			this.playermetal.transform.renderer.material = (Material)Resources.Load("balls/Materials/ball_metal_red");
			this.playerblue.transform.renderer.material = (Material)Resources.Load("balls/Materials/ball_color_red");
		}
		// maxAngularVelocity takes maxSpeed (17) as its cap on spin. The small drag values let the
		// ball coast rather than stop quickly.
		this.rigidbody.inertiaTensorRotation = Quaternion.identity;
		this.rigidbody.maxAngularVelocity = this.maxSpeed;
		this.rigidbody.drag = 0.05f;
		this.rigidbody.angularDrag = 0.5f;
		// multiplierForce converts the clamped dir (at most ±0.225) into sideways gravity in
		// FixedUpdate. A sensitivity of 50 gives at most 11.25.
		this.multiplierForce = GameController.Sensib * 1f;
		this.BallMass = GameController.BallMass;
		this.smooth = GameController.Smoothing;
		// stringhe names each physic material. Its index matches GameController.PhysMat, which is
		// why index 4 repeats the first name.
		this.stringhe[0] = "Space Marble";
		this.stringhe[1] = "Pinball";
		this.stringhe[2] = "Golf ball";
		this.stringhe[3] = "Tennis ball";
		this.stringhe[4] = "Space Marble";
		this.stringhe[5] = "Basketball";
		this.stringhe[6] = "Beach ball";
		this.stringhe[7] = "Soccer ball";
		int i = 0;
		while (i < 8)
		{
			this.PM[RuntimeServices.NormalizeArrayIndex(this.PM, i)] = new PhysicMaterial(this.stringhe[RuntimeServices.NormalizeArrayIndex(this.stringhe, i)]);
			i = checked(i + 1);
		}
		// One material per ball type. For example, the basketball (5) bounces at 0.75 with Maximum
		// combine, so it stays bouncy on any surface, while the beach ball (6) has the lowest
		// friction at 0.25.
		this.PM[0].dynamicFriction = 0.7f;
		this.PM[0].staticFriction = 0.5f;
		this.PM[0].bouncyness = 0.25f;
		this.PM[0].frictionCombine = PhysicMaterialCombine.Maximum;
		this.PM[0].bounceCombine = PhysicMaterialCombine.Minimum;
		this.PM[1].dynamicFriction = 0.5f;
		this.PM[1].staticFriction = 0.5f;
		this.PM[1].bouncyness = 0.25f;
		this.PM[1].frictionCombine = PhysicMaterialCombine.Average;
		this.PM[1].bounceCombine = PhysicMaterialCombine.Minimum;
		this.PM[2].dynamicFriction = 0.75f;
		this.PM[2].staticFriction = 0.5f;
		this.PM[2].bouncyness = 0.1f;
		this.PM[2].frictionCombine = PhysicMaterialCombine.Average;
		this.PM[2].bounceCombine = PhysicMaterialCombine.Minimum;
		this.PM[3].dynamicFriction = 0.85f;
		this.PM[3].staticFriction = 0.65f;
		this.PM[3].bouncyness = 0.5f;
		this.PM[3].frictionCombine = PhysicMaterialCombine.Average;
		this.PM[3].bounceCombine = PhysicMaterialCombine.Maximum;
		this.PM[4].dynamicFriction = 0.7f;
		this.PM[4].staticFriction = 0.5f;
		this.PM[4].bouncyness = 0.1f;
		this.PM[4].frictionCombine = PhysicMaterialCombine.Maximum;
		this.PM[4].bounceCombine = PhysicMaterialCombine.Minimum;
		this.PM[5].dynamicFriction = 0.75f;
		this.PM[5].staticFriction = 0.75f;
		this.PM[5].bouncyness = 0.75f;
		this.PM[5].frictionCombine = PhysicMaterialCombine.Average;
		this.PM[5].bounceCombine = PhysicMaterialCombine.Maximum;
		this.PM[6].dynamicFriction = 0.25f;
		this.PM[6].staticFriction = 0.25f;
		this.PM[6].bouncyness = 0.25f;
		this.PM[6].frictionCombine = PhysicMaterialCombine.Average;
		this.PM[6].bounceCombine = PhysicMaterialCombine.Average;
		this.PM[7].dynamicFriction = 0.75f;
		this.PM[7].staticFriction = 0.75f;
		this.PM[7].bouncyness = 0.25f;
		this.PM[7].frictionCombine = PhysicMaterialCombine.Average;
		this.PM[7].bounceCombine = PhysicMaterialCombine.Maximum;
		// PhysMat selects the material, so it has to stay within the eight entries (0 to 7).
		this.collider.material = this.PM[RuntimeServices.NormalizeArrayIndex(this.PM, GameController.PhysMat)];
		this.rigidbody.mass = this.BallMass;
		this.levelEndCounter = 0;
		this.DirLight = GameObject.Find("Directional light");
		// The starting light intensity is kept so that waking from the idle-sleep dimming in
		// FixedUpdate can restore it exactly.
		this.oldDirIntensity = this.DirLight.light.intensity;
		this.ENDTIME = GameObject.Find("ENDtime");
		this.GUIReady = GameObject.Find("GUIready");
		this.GUIGo = GameObject.Find("GUIgo");
		this.GUIFps = GameObject.Find("GUIfps");
		this.GUIFps.guiText.enabled = false;
		this.GUILoading = GameObject.Find("GUIloading");
		this.GUIGamemenu = GameObject.Find("GUIgamemenu");
		this.GUIEndlevelBAD = GameObject.Find("GUIendBAD");
		this.GUIEndlevelOK = GameObject.Find("GUIendOK");
		this.SKIPINFO = GameObject.Find("GUIskipinfo");
		this.GUIBolla = GameObject.Find("GUIbolla");
		this.HUDbottom = GameObject.Find("GUIHUDbottom");
		this.timerobj = GameObject.Find("GUItime");
		this.timescript = (GUITimer)this.timerobj.GetComponent(typeof(GUITimer));
		this.mphobj = GameObject.Find("GUImph");
		this.mphscript = (GUImph)this.mphobj.GetComponent(typeof(GUImph));
		this.GUISpeedGauge = GameObject.Find("GUImphg");
		this.GUISpeedGauge.guiTexture.enabled = false;
		this.GUIFlashButton = GameObject.Find("GUIflashbut");
		this.GUIFlashButton.guiTexture.enabled = false;
		this.hudobj = GameObject.Find("GUIHUD");
		this.hudscript = (GUIHUD)this.hudobj.GetComponent(typeof(GUIHUD));
		this.zParticleEmitter = GameObject.Find("zZz_pe").particleEmitter;
		this.sciaEmitter = GameObject.Find("Pivot_scia");
		this.TR = (TrailRenderer)this.sciaEmitter.GetComponent(typeof(TrailRenderer));
		this.trailmat = this.TR.renderer.material;
		this.trailmat2 = (Material)Resources.Load("trailboost");
		this.blobShadow = GameObject.Find("BlobShadow");
		this.MainCam = GameObject.Find("Main Camera");
		this.CameraMono = (SpecialFollow)this.MainCam.GetComponent(typeof(SpecialFollow));
		// The intro length in fixed steps: clip seconds times 50. A 30-second clip gives 1500.
		// FixedUpdate counts it down while the clip plays, and OnGUI and levelNameWin choose what
		// to show by comparing it with multiples of 50.
		this.animtimer = checked((int)(this.MainCam.animation.clip.length * ((float)this.constantFixedTime)));
		this.hudobj.audio.maxVolume = GameController.SoundLevel;
		this.audio.maxVolume = GameController.SoundLevel;
		this.GUIReady.audio.maxVolume = GameController.SoundLevel;
		this.GUIGo.audio.maxVolume = GameController.SoundLevel;
		this.zParticleEmitter.audio.maxVolume = GameController.SoundLevel;
		// Level 1 of world 5 is the tutorial. It uses its own intro clip, has no target time, and
		// resets every tutorial panel flag.
		if (GameController.ActualLevel == 1 && GameController.ActualWorld == 5)
		{
			RigidController.animationString = "MainCam_Start_Tutorial";
			this.trackname_gui = "Tutorial";
			RigidController.tutStarted = 0;
			RigidController.tutHud = 0;
			RigidController.tutCheck = 0;
			RigidController.tutCurve = 0;
			RigidController.tutHole = 0;
			RigidController.tutSlope = 0;
			RigidController.tutDanger = 0;
			RigidController.tutTimeBonus = 0;
		}
		else
		{
			// Target times are packed as minutes*10000 + seconds*100 + hundredths.
			int targetScore = 0;
			int[] levelScores = GameController.pScore[RuntimeServices.NormalizeArrayIndex(GameController.pScore, checked(GameController.ActualLevel - 1))];
			targetScore = levelScores[RuntimeServices.NormalizeArrayIndex(levelScores, GameController.ActualWorld)];
			this.trackname_gui = GameController.altName[checked(GameController.ActualLevel - 1)][GameController.ActualWorld];
			// For 12345 this gives minutes 1, seconds (12345-10000)/100 = 23, hundredths 45,
			// displayed as 1'23''.45. Parts are not zero-padded, so 10305 shows as 1'3''.5.
			int minutes = unchecked(targetScore / 10000);
			int seconds = unchecked(targetScore - minutes * 10000) / 100;
			int hundredths = unchecked(targetScore - minutes * 10000 - seconds * 100);
			this.tracktarget_gui = string.Concat(new object[]
			{
				minutes + "'",
				seconds,
				"''.",
				hundredths
			});
			// Single-digit levels get a leading zero in the clip name, so level 3 of a world
			// becomes MainCam_Start_<world>_Level03.
			if (GameController.ActualLevel.ToString().Length == 1)
			{
				RigidController.animationString = string.Concat(new object[]
				{
					"MainCam_Start_",
					GameController.WorldStrings[RuntimeServices.NormalizeArrayIndex(GameController.WorldStrings, GameController.ActualWorld)],
					"_Level0",
					GameController.ActualLevel
				});
			}
			else
			{
				RigidController.animationString = string.Concat(new object[]
				{
					"MainCam_Start_",
					GameController.WorldStrings[RuntimeServices.NormalizeArrayIndex(GameController.WorldStrings, GameController.ActualWorld)],
					"_Level",
					GameController.ActualLevel
				});
			}
		}
		// The ball starts in stand-by with gravity off and is hidden below, so it stays put until
		// FixedUpdate starts play when the intro animation ends.
		this.playerstate = this.activeStandBy;
		this.neverDiedSession = true;
		this.rigidbody.useGravity = false;
		this.audio.Stop();
		this.audio.velocityUpdateMode = AudioVelocityUpdateMode.Fixed;
		this.blobShadow.active = false;
		this.GUIBolla.guiTexture.enabled = false;
		this.SKIPINFO.guiTexture.enabled = true;
		// Start forced challengeLaunched to true above, so the icon loads whenever a challenge is
		// active. OnGUI draws it during the countdown.
		if (GameController.ChallengeActive && GameController.challengeLaunched)
		{
			this.OFchallengeimage = (Texture2D)Resources.Load("ChallengeIcon");
		}
		// On the larger screens, worlds 4 and 5 replace the scene skybox with a large-screen one:
		// the a-variant above level 5, otherwise the b-variant. FollowTransform keeps it attached
		// to the camera.
		if (GameController.oniPad || GameController.fourthGen)
		{
			if (GameController.ActualWorld == 5 || GameController.ActualWorld == 4)
			{
				this.SpaceSkybox = GameObject.Find("aSkybox");
				UnityEngine.Object.Destroy(this.SpaceSkybox);
				this.SpaceSkybox = null;
				if (GameController.ActualLevel > 5)
				{
					this.SpaceSkybox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("aSkybox_ipad"));
				}
				else
				{
					this.SpaceSkybox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("bSkybox_ipad"));
				}
				FollowTransform followTransform = (FollowTransform)this.SpaceSkybox.GetComponent(typeof(FollowTransform));
				followTransform.targetTransform = this.MainCam.transform;
			}
		}
		// Layout for the 1024x768 screen. pixelInset and pixelOffset are structs, so each edit
		// copies the value, changes one component and assigns it back.
		if (GameController.oniPad)
		{
			this.GUIGamemenu.guiTexture.texture = (Texture)Resources.Load("Ingame_menu");
			this.GUIEndlevelBAD.guiTexture.texture = (Texture)Resources.Load("end_level_bad_ipad");
			this.GUIEndlevelOK.guiTexture.texture = (Texture)Resources.Load("end_level_ok_ipad");
			Rect pixelInset = this.SKIPINFO.guiTexture.pixelInset;
			pixelInset.y = 290f;
			this.SKIPINFO.guiTexture.pixelInset = pixelInset;
			pixelInset = this.HUDbottom.guiTexture.pixelInset;
			pixelInset.y = -370f;
			this.HUDbottom.guiTexture.pixelInset = pixelInset;
			Vector2 pixelOffset = this.GUIFps.guiText.pixelOffset;
			pixelOffset.y = -340f;
			this.GUIFps.guiText.pixelOffset = pixelOffset;
			this.GUIFlashButton.guiTexture.texture = (Texture)Resources.Load("boost_ipad");
			pixelInset = this.GUIFlashButton.guiTexture.pixelInset;
			pixelInset.x = -390f;
			this.GUIFlashButton.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIFlashButton.guiTexture.pixelInset;
			pixelInset.y = -181f;
			this.GUIFlashButton.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIFlashButton.guiTexture.pixelInset;
			pixelInset.width = 98f;
			this.GUIFlashButton.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIFlashButton.guiTexture.pixelInset;
			pixelInset.height = 98f;
			this.GUIFlashButton.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIGamemenu.guiTexture.pixelInset;
			pixelInset.width = 1024f;
			this.GUIGamemenu.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelBAD.guiTexture.pixelInset;
			pixelInset.width = 1024f;
			this.GUIEndlevelBAD.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelOK.guiTexture.pixelInset;
			pixelInset.width = 1024f;
			this.GUIEndlevelOK.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIGamemenu.guiTexture.pixelInset;
			pixelInset.height = 768f;
			this.GUIGamemenu.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelBAD.guiTexture.pixelInset;
			pixelInset.height = 768f;
			this.GUIEndlevelBAD.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelOK.guiTexture.pixelInset;
			pixelInset.height = 768f;
			this.GUIEndlevelOK.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIGamemenu.guiTexture.pixelInset;
			pixelInset.x = -512f;
			this.GUIGamemenu.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelBAD.guiTexture.pixelInset;
			pixelInset.x = -512f;
			this.GUIEndlevelBAD.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelOK.guiTexture.pixelInset;
			pixelInset.x = -512f;
			this.GUIEndlevelOK.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIGamemenu.guiTexture.pixelInset;
			pixelInset.y = -384f;
			this.GUIGamemenu.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelBAD.guiTexture.pixelInset;
			pixelInset.y = -384f;
			this.GUIEndlevelBAD.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelOK.guiTexture.pixelInset;
			pixelInset.y = -384f;
			this.GUIEndlevelOK.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUILoading.guiTexture.pixelInset;
			pixelInset.y = -382f;
			this.GUILoading.guiTexture.pixelInset = pixelInset;
			this.ipadbutoff = 23;
			this.ipadbutxoff = 30;
			// The tutorial window is centred: (1024-480)/2 = 272 and (768-320)/2 = 224.
			this.windowRectTutorial = new Rect((float)272, (float)224, (float)480, (float)320);
		}
		else if (GameController.fourthGen)
		{
			this.GUIGamemenu.guiTexture.texture = (Texture)Resources.Load("Ingame_menu");
			this.GUIEndlevelBAD.guiTexture.texture = (Texture)Resources.Load("end_level_bad_ipad");
			this.GUIEndlevelOK.guiTexture.texture = (Texture)Resources.Load("end_level_ok_ipad");
			this.GUIFlashButton.guiTexture.texture = (Texture)Resources.Load("boost_ipad");
			Rect pixelInset = this.GUIFlashButton.guiTexture.pixelInset;
			pixelInset.x = -390f;
			this.GUIFlashButton.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIFlashButton.guiTexture.pixelInset;
			pixelInset.y = -181f;
			this.GUIFlashButton.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIFlashButton.guiTexture.pixelInset;
			pixelInset.width = 98f;
			this.GUIFlashButton.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIFlashButton.guiTexture.pixelInset;
			pixelInset.height = 98f;
			this.GUIFlashButton.guiTexture.pixelInset = pixelInset;
			pixelInset = this.SKIPINFO.guiTexture.pixelInset;
			pixelInset.y = 250f;
			this.SKIPINFO.guiTexture.pixelInset = pixelInset;
			pixelInset = this.HUDbottom.guiTexture.pixelInset;
			pixelInset.y = -306f;
			this.HUDbottom.guiTexture.pixelInset = pixelInset;
			Vector2 pixelOffset = this.GUIFps.guiText.pixelOffset;
			pixelOffset.y = -276f;
			this.GUIFps.guiText.pixelOffset = pixelOffset;
			pixelInset = this.GUIGamemenu.guiTexture.pixelInset;
			pixelInset.width = 960f;
			this.GUIGamemenu.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelBAD.guiTexture.pixelInset;
			pixelInset.width = 960f;
			this.GUIEndlevelBAD.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelOK.guiTexture.pixelInset;
			pixelInset.width = 960f;
			this.GUIEndlevelOK.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIGamemenu.guiTexture.pixelInset;
			pixelInset.height = 640f;
			this.GUIGamemenu.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelBAD.guiTexture.pixelInset;
			pixelInset.height = 640f;
			this.GUIEndlevelBAD.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelOK.guiTexture.pixelInset;
			pixelInset.height = 640f;
			this.GUIEndlevelOK.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIGamemenu.guiTexture.pixelInset;
			pixelInset.x = -480f;
			this.GUIGamemenu.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelBAD.guiTexture.pixelInset;
			pixelInset.x = -480f;
			this.GUIEndlevelBAD.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelOK.guiTexture.pixelInset;
			pixelInset.x = -480f;
			this.GUIEndlevelOK.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIGamemenu.guiTexture.pixelInset;
			pixelInset.y = -320f;
			this.GUIGamemenu.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelBAD.guiTexture.pixelInset;
			pixelInset.y = -320f;
			this.GUIEndlevelBAD.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUIEndlevelOK.guiTexture.pixelInset;
			pixelInset.y = -320f;
			this.GUIEndlevelOK.guiTexture.pixelInset = pixelInset;
			pixelInset = this.GUILoading.guiTexture.pixelInset;
			pixelInset.y = -298f;
			this.GUILoading.guiTexture.pixelInset = pixelInset;
			// On the 960x640 screen, gen4Off shifts a few labels, and the tutorial window is
			// centred at (960-480)/2 = 240, (640-320)/2 = 160.
			this.ipadbutoff = 18;
			this.ipadbutxoff = 25;
			this.gen4Off = 10;
			this.windowRectTutorial = new Rect((float)240, (float)160, (float)480, (float)320);
		}
		else
		{
			// On the 480x320 screen, the tutorial window fills the screen from the origin.
			this.ipadbutoff = 0;
			this.ipadbutxoff = 0;
			this.windowRectTutorial = new Rect((float)0, (float)0, (float)480, (float)320);
		}
		// Half the screen width as pixelOffset places the end time at the horizontal centre.
		Vector2 endTimeOffset = this.ENDTIME.guiText.pixelOffset;
		endTimeOffset.x = (float)(Screen.width / 2);
		this.ENDTIME.guiText.pixelOffset = endTimeOffset;
		this.GUIGamemenu.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.55f);
		// Hides whichever ball model is in use during the intro. FixedUpdate shows it again when
		// play begins.
		switch (GameController.PhysMat)
		{
			case 0:
			case 4:
				this.playermetal.transform.renderer.enabled = false;
				this.playerblue.transform.renderer.enabled = false;
				break;
			default:
				this.playerobj.transform.renderer.enabled = false;
				break;
		}
		// Seeds the fall reference with the spawn height, so the first landing is measured from
		// where the ball started.
		RigidController.inAirOldY = this.transform.position.y;
		this.GUIhlevel = SpecialFollow.hlevelgui;
		this.GUIhlevel.renderer.enabled = false;
	}

	/// <summary>
	/// state counts overlapping collisions. Only the contact that raises it to 1 counts as a
	/// landing, so touching a second surface while already rolling repeats none of the effects. The
	/// fall height is the drop since the last takeoff, and landing effects only run while health is
	/// above zero.
	/// </summary>
	public void OnCollisionEnter(Collision collision)
	{
		this.state = checked(this.state + 1);
		if (this.state > 0)
		{
			// The first contact's normal orients the spawned effects so they face away from the
			// surface.
			ContactPoint contactPoint = collision.contacts[0];
			Quaternion contactRotation = Quaternion.FromToRotation(Vector3.up, contactPoint.normal);
			Vector3 ballPosition = this.transform.position;
			if (this.state == 1)
			{
				RigidController.grounded = true;
				this.groundedTime = 0;
				if (ThirdPersonStatus.health > 0)
				{
					float fallHeight = RigidController.inAirOldY - this.rigidbody.position.y;
					// Bands are chosen by drop. Leaving the ground at y=12 and landing at y=6
					// (drop 6) crashes; landing at y=8 (drop 4) makes the ball dizzy; landing at
					// y=10 (drop 2) only puffs.
					if (fallHeight > 5f)
					{
						if (this.thirdPersonS.deathCrashSound && (GameController.PhysMat == 0 || GameController.PhysMat == 4))
						{
							this.zParticleEmitter.audio.PlayOneShot(this.thirdPersonS.deathCrashSound);
						}
						// A crash spawns the shatter effect and stops the ball with a tiny upward
						// push. It also starts the AboutToDie countdown, so FixedUpdate hides the
						// ball and calls Die 50 steps later.
						this.PS = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("sbriciola"), ballPosition, contactRotation);
						this.PS.active = true;
						RigidController.AboutToDie = 1;
						this.rigidbody.angularVelocity = Vector3.zero;
						this.rigidbody.velocity = Vector3.zero;
						this.rigidbody.AddForce(0, 5, 0);
						this.thirdPersonS.RestoreHealth();
						this.inAirCounter = 0;
					}
					else if (fallHeight > 3f)
					{
						Vector3 position = ballPosition;
						Quaternion rotation = contactRotation;
						if (this.thirdPersonS.drunkSound)
						{
							this.zParticleEmitter.audio.PlayOneShot(this.thirdPersonS.drunkSound);
						}
						// If the ball is already dizzy (counter past 1), the phase restarts at 1
						// without spawning more birds. Otherwise two bird effects are placed 0.5
						// above the contact at opposite tilts.
						if (RigidController.isDrunk > 1)
						{
							RigidController.isDrunk = 1;
							this.thirdPersonS.RestoreHealth();
							this.inAirCounter = 0;
							this.audio.Play();
						}
						else
						{
							position.y += 0.5f;
							rotation.eulerAngles = new Vector3(45f, 0f, 0f);
							this.DrunkB = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Drunk_Birds"), position, rotation);
							rotation.eulerAngles = new Vector3(-45f, 22.5f, 0f);
							this.DrunkB2 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Drunk_Birds"), position, rotation);
							RigidController.isDrunk = 1;
							this.audio.Play();
							this.thirdPersonS.RestoreHealth();
							this.inAirCounter = 0;
						}
					}
					else
					{
						// On a soft landing, the puff prefab autodestructs through its
						// ParticleAnimator, so nothing needs to track it.
						ballPosition.y += 0.1f;
						GameObject puff = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Puff_Particles"), ballPosition, contactRotation);
						puff.renderer.enabled = true;
						ParticleAnimator particleAnimator = (ParticleAnimator)puff.particleEmitter.GetComponent(typeof(ParticleAnimator));
						particleAnimator.autodestruct = true;
						if (this.thirdPersonS.struckSound)
						{
							this.zParticleEmitter.audio.PlayOneShot(this.thirdPersonS.struckSound);
						}
						this.audio.Play();
						this.thirdPersonS.RestoreHealth();
						this.inAirCounter = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// When the last contact ends, the ball counts as airborne, the takeoff height for the next
	/// fall check is stored, and the rolling sound pauses. state is clamped at 0 so it cannot go
	/// negative.
	/// </summary>
	public void OnCollisionExit()
	{
		this.state = checked(this.state - 1);
		if (this.state < 1)
		{
			RigidController.grounded = false;
			this.state = 0;
			RigidController.inAirOldY = this.rigidbody.position.y;
			this.audio.Pause();
		}
	}

	/// <summary>
	/// Runs several times per frame and keeps running while timeScale is 0, which is why the pause,
	/// tutorial and end-screen buttons live here. After the skin, challenge icon,
	/// incoming-challenge redirect, intro window and tutorial window, exactly one of these runs:
	/// the pause menu, the end-of-level screens, the loading picture, or the release of that
	/// picture.
	/// </summary>
	public void OnGUI()
	{
		bool visible = true;
		this.useGUILayout = false;
		if (GameController.oniPad || GameController.fourthGen)
		{
			if (this.hudscript.iPadgSkin)
			{
				GUI.skin = this.hudscript.iPadgSkin;
			}
			else
			{
				Debug.Log("StartMenuGUI : GUI Skin object missing!");
			}
		}
		else if (this.hudscript.gSkin)
		{
			GUI.skin = this.hudscript.gSkin;
		}
		else
		{
			Debug.Log("StartMenuGUI : GUI Skin object missing!");
		}
		if (GameController.ChallengeActive && GameController.challengeLaunched)
		{
			// The challenge icon shows while more than 250 countdown steps remain (five seconds)
			// and again once the countdown reaches 1. Its position depends on whether the intro
			// clip is still playing.
			if (this.animtimer <= 1 || this.animtimer > checked(5 * this.constantFixedTime))
			{
				if (this.MainCam.animation.IsPlaying(RigidController.animationString))
				{
					if (GameController.oniPad || GameController.fourthGen)
					{
						GUI.DrawTexture(new Rect(60f * this.o_script.multipw + (float)this.ipadbutoff * 1.75f, 274f * this.o_script.multiph + (float)(this.ipadbutoff / 5), 50f * this.o_script.multiph, 29f * this.o_script.multiph), this.OFchallengeimage);
					}
					else
					{
						GUI.DrawTexture(new Rect(75f * this.o_script.multipw + (float)this.ipadbutoff * 1.75f, 284f * this.o_script.multiph + (float)(this.ipadbutoff / 5), 50f * this.o_script.multiph, 29f * this.o_script.multiph), this.OFchallengeimage);
					}
				}
				else if (GameController.oniPad || GameController.fourthGen)
				{
					GUI.DrawTexture(new Rect(105f * this.o_script.multipw + (float)this.ipadbutoff * 1.5f, checked((float)(297 + this.ipadbutoff / 4 - this.gen4Off / 2)) * this.o_script.multiph, 50f, 29f), this.OFchallengeimage);
				}
				else
				{
					GUI.DrawTexture(new Rect(65f * this.o_script.multipw + (float)this.ipadbutoff * 1.5f, 275f * this.o_script.multiph, 50f, 29f), this.OFchallengeimage);
				}
			}
		}
		// Handles a challenge flagged after Start. It loads the challenged world and level from
		// the Incoming* prefs and builds a banner such as "Beat X on Track time to beat: ...". It
		// then reloads through DummyScene. hasLoadStarted routes later OnGUI calls to the loading
		// branch.
		if (GameController.ChallengeActive && !GameController.challengeLaunched)
		{
			string myString = null;
			GameController.challengeLaunched = true;
			this.hasLoadStarted = true;
			GameController.ActualWorld = PlayerPrefs.GetInt("IncomingChallengeWorld");
			GameController.ActualLevel = PlayerPrefs.GetInt("IncomingChallengeLevel");
			GameController.ChallengeSender = PlayerPrefs.GetString("IncomingChallengeUser");
			string challengePrefix = "Beat " + GameController.ChallengeSender + " on ";
			string challengeTrack = GameController.altName[checked(GameController.ActualLevel - 1)][GameController.ActualWorld];
			myString = challengePrefix + challengeTrack + " time to beat: " + PlayerPrefs.GetString("IncomingChallengeTime");
			Debug.Log(myString);
			GameController.myString = myString;
			if (GameController.oniPad || GameController.fourthGen)
			{
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(1024, 768);
				GameController.smartDeviceLoadPic = (Texture2D)Resources.Load("challenge_ipad");
			}
			else
			{
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(480, 320);
				GameController.smartDeviceLoadPic = (Texture2D)Resources.Load("challenge");
			}
			Application.LoadLevel("DummyScene");
		}
		// The track-info window is open while 400 to 1449 countdown steps remain (8 to 29
		// seconds). levelNameWin then chooses which line to show within narrower bands.
		if (this.MainCam.animation.IsPlaying(RigidController.animationString))
		{
			if (this.animtimer >= 8 * this.constantFixedTime && this.animtimer < 29 * this.constantFixedTime)
			{
				Rect screenRect = default(Rect);
				if (GameController.oniPad)
				{
					screenRect = new Rect(60f * this.o_script.multipw, 267f * this.o_script.multiph, 360f * this.o_script.multipw, 110f);
				}
				else if (GameController.fourthGen)
				{
					screenRect = new Rect(60f * this.o_script.multipw, 267f * this.o_script.multiph, 360f * this.o_script.multipw, 90f);
				}
				else
				{
					screenRect = new Rect(60f, 267f, 360f, 57f);
				}
				this.useGUILayout = true;
				screenRect = GUI.Window(0, screenRect, new GUI.WindowFunction(this.levelNameWin), string.Empty);
			}
			if (this.animtimer < checked(8 * this.constantFixedTime))
			{
				this.useGUILayout = false;
			}
		}
		// Any tutorial flag at 1 freezes the game by setting both timeScale and fixedDeltaTime to
		// 0 and shows the panel. Only tutorialWin's OK button restores time.
		if (RigidController.tutStarted == 1 || RigidController.tutHud == 1 || RigidController.tutCheck == 1 || RigidController.tutCurve == 1 || RigidController.tutDanger == 1 || RigidController.tutHole == 1 || RigidController.tutSlope == 1 || RigidController.tutTimeBonus == 1)
		{
			this.useGUILayout = true;
			Time.timeScale = 0f;
			Time.fixedDeltaTime = 0f;
			this.audio.Stop();
			this.ispausedtutorial = true;
			this.ispaused = true;
			this.windowRectTutorial = GUI.Window(0, this.windowRectTutorial, new GUI.WindowFunction(this.tutorialWin), string.Empty, this.hudscript.WindowTutorial);
		}
		// The pause menu appears only for a player pause. A tutorial pause also sets ispaused, but
		// ispausedtutorial keeps this menu hidden.
		if (this.ispaused && !this.ispausedtutorial)
		{
			string targetText = null;
			if (GameController.ActualLevel == 1 && GameController.ActualWorld == 5)
			{
				targetText = "None";
			}
			else
			{
				int targetScore = 0;
				int[] levelScores = GameController.pScore[RuntimeServices.NormalizeArrayIndex(GameController.pScore, checked(GameController.ActualLevel - 1))];
				targetScore = levelScores[RuntimeServices.NormalizeArrayIndex(levelScores, GameController.ActualWorld)];
				int minutes = unchecked(targetScore / 10000);
				int seconds = unchecked(targetScore - minutes * 10000) / 100;
				int hundredths = unchecked(targetScore - minutes * 10000 - seconds * 100);
				targetText = string.Concat(new object[]
				{
					minutes + "'",
					seconds,
					"''.",
					hundredths
				});
			}
			if (GameController.oniPad || GameController.fourthGen)
			{
				GUI.Label(new Rect(125f * this.o_script.multipw, 296f * this.o_script.multiph, 217f * this.o_script.multipw, 53f * this.o_script.multiph), targetText);
			}
			else
			{
				GUI.Label(new Rect(135f, 286f, 217f, 53f), targetText);
			}
			if (GameController.oniPad || GameController.fourthGen)
			{
				GUI.Label(new Rect(125f * this.o_script.multipw, 257f * this.o_script.multiph, 217f * this.o_script.multipw, 53f * this.o_script.multiph), string.Concat(new object[]
				{
					GameController.WorldStrings[RuntimeServices.NormalizeArrayIndex(GameController.WorldStrings, GameController.ActualWorld)] + " - level ",
					GameController.ActualLevel,
					": ''",
					this.trackname_gui,
					"''"
				}), "WhiteText");
			}
			else
			{
				GUI.Label(new Rect(125f, 245f, 217f, 33f), GameController.WorldStrings[RuntimeServices.NormalizeArrayIndex(GameController.WorldStrings, GameController.ActualWorld)] + " - " + this.trackname_gui, "WhiteText");
			}
			// RESTART restores normal time and the ball's visibility before reloading. The
			// tutorial world reloads through DummyTutorial, every other world through DummyScene.
			if (GUI.Button(new Rect(129f * this.o_script.multipw, 75f * this.o_script.multiph, 217f * this.o_script.multipw, 58f * this.o_script.multiph), "RESTART", this.hudscript.redStyle))
			{
				this.ispaused = false;
				GC.Collect();
				Time.timeScale = 1f;
				// At timeScale 1 this is 1/50 = 0.02 s, the fixed step the frame counters assume.
				Time.fixedDeltaTime = 1f / ((float)this.constantFixedTime) * Time.timeScale;
				this.GUIGamemenu.guiTexture.enabled = false;
				this.GUILoading.guiTexture.enabled = true;
				SpecialFollow.altezza = 3f;
				RigidController.inAirOldY = this.transform.position.y;
				this.inAirCounter = 0;
				this.thirdPersonS.RestoreHealth();
				switch (GameController.PhysMat)
				{
					case 0:
					case 4:
						this.playermetal.transform.renderer.enabled = true;
						this.playerblue.transform.renderer.enabled = true;
						break;
					default:
						this.playerobj.transform.renderer.enabled = true;
						break;
				}
				if (GameController.ActualWorld == 5)
				{
					Application.LoadLevel("DummyTutorial");
				}
				else
				{
					Application.LoadLevel("DummyScene");
				}
			}
			// RESUME re-shows the bottom HUD only for a logged-in player with a rank or an active
			// challenge. This is the same rule FixedUpdate applies when play starts.
			if (GUI.Button(new Rect(129f * this.o_script.multipw, 134f * this.o_script.multiph, 217f * this.o_script.multipw, 58f * this.o_script.multiph), "RESUME", this.hudscript.redStyle))
			{
				this.ispaused = false;
				GC.Collect();
				Time.timeScale = 1f;
				Time.fixedDeltaTime = 1f / ((float)this.constantFixedTime) * Time.timeScale;
				this.GUIGamemenu.guiTexture.enabled = false;
				if (GameController.OFLoggedIn && (GameController.PlayerRank > 0 || GameController.ChallengeActive))
				{
					this.HUDbottom.guiTexture.enabled = true;
					this.GUIFps.guiText.enabled = true;
				}
				SpecialFollow.altezza = 3f;
				RigidController.inAirOldY = this.transform.position.y;
				this.inAirCounter = 0;
				this.audio.Play();
				switch (GameController.PhysMat)
				{
					case 0:
					case 4:
						this.playermetal.transform.renderer.enabled = true;
						this.playerblue.transform.renderer.enabled = true;
						break;
					default:
						this.playerobj.transform.renderer.enabled = true;
						break;
				}
			}
			// MAIN MENU saves the hydrogen counts, and if a challenge was running it is declined
			// and both challenge flags are cleared so the next session does not resume it.
			if (GUI.Button(new Rect(129f * this.o_script.multipw, 193f * this.o_script.multiph, 217f * this.o_script.multipw, 58f * this.o_script.multiph), "MAIN MENU", this.hudscript.redStyle))
			{
				this.ispaused = false;
				this.GUIGamemenu.guiTexture.enabled = false;
				this.GUILoading.guiTexture.enabled = true;
				PlayerPrefs.SetInt("NumSvL", GameController.HydrogenLeft);
				PlayerPrefs.SetInt("NumTvL", GameController.TotalHydrogen);
				Time.timeScale = 1f;
				Time.fixedDeltaTime = 1f / ((float)this.constantFixedTime) * Time.timeScale;
				SpecialFollow.altezza = 3f;
				RigidController.inAirOldY = this.transform.position.y;
				this.inAirCounter = 0;
				switch (GameController.PhysMat)
				{
					case 0:
					case 4:
						this.playermetal.transform.renderer.enabled = true;
						this.playerblue.transform.renderer.enabled = true;
						break;
					default:
						this.playerobj.transform.renderer.enabled = true;
						break;
				}
				this.thirdPersonS.RestoreHealth();
				if (GameController.ChallengeActive)
				{
					GameController.ChallengeActive = false;
					GameController.challengeLaunched = false;
					OpenFeint.SubmitChallengeResult(OpenFeint.eChallengeResult.eChallengeResult_Declined, "You quit on the challenge");
				}
				if (GameController.OFLoggedIn && GameController.ActualWorld != 5)
				{
					OpenFeint.GetHighScoresForLoggedInUserWithPageSize("106664", 0);
				}
				Application.LoadLevel("DummyMenu");
			}
		}
		else if (!this.hasLoadStarted)
		{
			// The end screens wait until levelEndCounter passes 180 (3.6 * 50). That is when
			// FixedUpdate starts fading the final time in.
			if (this.playerstate == this.waitingForLoad && (float)this.levelEndCounter > (float)this.constantFixedTime * 3.6f)
			{
				if (GameController.ActualLevel == 1 && GameController.ActualWorld == 5)
				{
					if (!GameController.oniPad && !GameController.fourthGen)
					{
						GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), (Texture)Resources.Load("screen_tutorial"));
						GUI.Label(new Rect(80f, 60f, 320f, 30f), " WELL DONE !!!");
						GUI.Label(new Rect(80f, 90f, 320f, 135f), "You are ready to begin your adventure. Beat all the target times in a zone to advance to the next one, and remember, stay balanced in your life too!!");
						if (GUI.Button(new Rect(130f, 220f, 220f, 60f), "EXIT TUTORIAL", this.hudscript.blueStyle))
						{
							this.GUILoading.guiTexture.enabled = true;
							Application.LoadLevel("DummyMenu");
						}
					}
					else
					{
						GUI.DrawTexture(new Rect(272f, 224f, 480f, 320f), (Texture)Resources.Load("screen_tutorial"));
						GUI.Label(new Rect(352f, 284f, 320f, 30f), " WELL DONE !!!");
						GUI.Label(new Rect(352f, 314f, 320f, 135f), "You are ready to begin your race. Beat all the target times in a zone to advance to the next one !");
						if (GUI.Button(new Rect((float)checked(512 - 110), 435f, 220f, 66f), "EXIT TUTORIAL", this.hudscript.blueStyle))
						{
							this.GUILoading.guiTexture.enabled = true;
							Application.LoadLevel("DummyMenu");
						}
					}
				}
				else if (PlayerPrefs.GetInt("HasFinishedTheGame") > 0 && PlayerPrefs.GetInt("HasCupShownUpOnce") == 0)
				{
					if (GameController.oniPad)
					{
						GUI.DrawTexture(new Rect(0f, 0f, 1024f, 768f), (Texture)Resources.Load("final_cup_ipad"));
					}
					else if (GameController.fourthGen)
					{
						GUI.DrawTexture(new Rect(0f, 0f, 960f, 640f), (Texture)Resources.Load("final_cup_ipad"));
					}
					else
					{
						GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), (Texture)Resources.Load("final_cup"));
					}
					if (GUI.Button(new Rect(60f * this.o_script.multipw, 180f * this.o_script.multiph, 360f * this.o_script.multipw, 66f), "YOU COMPLETED ALL THE TRACKS", this.hudscript.blueStyle))
					{
						PlayerPrefs.SetInt("HasCupShownUpOnce", 1);
						this.GUILoading.guiTexture.enabled = true;
						Application.LoadLevel("logoscreen");
					}
				}
				else
				{
					// visible is always true here, so this is "the failure screen is showing". On
					// large screens it adds the target time, 50 pixels higher on fourth-gen (270 -
					// 10*5 = 220).
					if (this.GUIEndlevelBAD.guiTexture.enabled == visible && (GameController.oniPad || GameController.fourthGen) && !this.isLoading)
					{
						int endTargetScore = 0;
						int[] endLevelScores = GameController.pScore[RuntimeServices.NormalizeArrayIndex(GameController.pScore, checked(GameController.ActualLevel - 1))];
						endTargetScore = endLevelScores[RuntimeServices.NormalizeArrayIndex(endLevelScores, GameController.ActualWorld)];
						int endMinutes = unchecked(endTargetScore / 10000);
						int endSeconds = unchecked(endTargetScore - endMinutes * 10000) / 100;
						int endHundredths = unchecked(endTargetScore - endMinutes * 10000 - endSeconds * 100);
						string endTargetText = string.Concat(new object[]
						{
							endMinutes + "'",
							endSeconds,
							"''.",
							endHundredths
						});
						GUI.Label(new Rect(330f, checked((float)(270 - this.gen4Off * 5)), 320f, 30f), "Target time was: " + endTargetText);
					}
					// Challenging a friend stores this run under the Challenge* keys and passes
					// those key names along, so the receiver gets score, time, world, level and
					// sender.
					if (this.GUIEndlevelOK.guiTexture.enabled == visible && !this.isLoading && GameController.OFHasFriends && GUI.Button(new Rect(119f * this.o_script.multipw, 250f * this.o_script.multiph + (float)this.ipadbutoff, 240f * this.o_script.multipw, 44f * this.o_script.multiph), "CHALLENGE FRIEND", this.hudscript.greenBigStyle))
					{
						string challengeID = "YOUR_OPENFEINT_CHALLENGE_ID";
						string challengeText = "Finish " + GameController.altName[checked(GameController.ActualLevel - 1)][GameController.ActualWorld] + " in less than " + this.ENDTIME.guiText.text;
						PlayerPrefs.SetInt("ChallengeScore", this.subScore);
						PlayerPrefs.SetString("ChallengeTime", this.ENDTIME.guiText.text);
						PlayerPrefs.SetString("ChallengeUser", GameController.OFplayername);
						PlayerPrefs.SetInt("ChallengeWorld", GameController.ActualWorld);
						PlayerPrefs.SetInt("ChallengeLevel", GameController.ActualLevel);
						string[] challengeKeys = new string[]
						{
							"ChallengeScore",
							"ChallengeTime",
							"ChallengeWorld",
							"ChallengeLevel",
							"ChallengeUser"
						};
						OpenFeint.DisplaySendChallengeModalWithPlayerPrefs(challengeID, challengeText, challengeKeys);
					}
					// Both MAIN MENU and RESTART add the device offsets to 480x320-based positions
					// scaled by the GameController factors.
					if (GUI.Button(new Rect(42f * this.o_script.multipw + (float)this.ipadbutxoff, 200f * this.o_script.multiph + (float)this.ipadbutoff, 110f * this.o_script.multipw, 58f * this.o_script.multiph), "MAIN MENU"))
					{
						this.HUDbottom.guiTexture.enabled = false;
						this.GUIFps.guiText.enabled = false;
						this.GUILoading.guiTexture.enabled = true;
						if (GameController.OFLoggedIn)
						{
							OpenFeint.GetHighScoresForLoggedInUserWithPageSize("106664", 0);
						}
						Application.LoadLevel("DummyMenu");
					}
					if (GUI.Button(new Rect(409f * this.o_script.multipw - (float)this.ipadbutoff, 5f * this.o_script.multiph + (float)this.ipadbutoff, 64f * this.o_script.multipw, 64f * this.o_script.multiph), string.Empty, this.hudscript.greenOFStyle))
					{
						string leaderboardID = GameController.OFLBcode[checked(GameController.ActualLevel - 1)][GameController.ActualWorld];
						OpenFeint.LaunchDashboardWithLeaderboardID(leaderboardID);
					}
					if (GUI.Button(new Rect(182f * this.o_script.multipw, 200f * this.o_script.multiph + (float)this.ipadbutoff, 110f * this.o_script.multipw, 58f * this.o_script.multiph), "RESTART"))
					{
						if (GameController.ActualWorld == 5)
						{
							SpecialFollow.altezza = 3f;
							this.GUILoading.guiTexture.enabled = true;
							Application.LoadLevel("DummyTutorial");
						}
						else
						{
							this.GUILoading.guiTexture.enabled = true;
							SpecialFollow.altezza = 3f;
							Application.LoadLevel("DummyScene");
						}
					}
					// On the last track of a world (level 8), NEXT TRACK moves to level 1 of the
					// next world: 0 to 1, 1 to 2, 2 to 3 and 3 back to 0. World 4 gets no NEXT
					// TRACK button. Setting isLoading hides these buttons until the scene changes.
					if (GameController.ActualLevel == 8 && !this.isLoading)
					{
						if (GameController.ActualWorld == 3 && GUI.Button(new Rect(322f * this.o_script.multipw - (float)this.ipadbutxoff, 200f * this.o_script.multiph + (float)this.ipadbutoff, 110f * this.o_script.multipw, 44f * this.o_script.multiph), "NEXT TRACK"))
						{
							GameController.ActualWorld = 0;
							GameController.ActualLevel = 1;
							SpecialFollow.altezza = 3f;
							this.isLoading = true;
							this.GUILoading.guiTexture.enabled = true;
							GameController.numScorePage = 1;
							if (GameController.OFLoggedIn)
							{
								string boardID = GameController.OFLBcode[0][GameController.ActualWorld];
								OpenFeint.GetHighScoreForLeaderboardID(boardID, 1, false);
								string userBoardID = GameController.OFLBcode[0][GameController.ActualWorld];
								OpenFeint.GetHighScoresForLoggedInUserWithPageSize(userBoardID, 1);
							}
							Application.LoadLevel("DummyScene");
						}
						if (GameController.ActualWorld == 0 && GUI.Button(new Rect(322f * this.o_script.multipw - (float)this.ipadbutxoff, 200f * this.o_script.multiph + (float)this.ipadbutoff, 110f * this.o_script.multipw, 44f * this.o_script.multiph), "NEXT TRACK"))
						{
							SpecialFollow.altezza = 3f;
							GameController.ActualWorld = 1;
							GameController.ActualLevel = 1;
							this.isLoading = true;
							this.GUILoading.guiTexture.enabled = true;
							GameController.numScorePage = 1;
							if (GameController.OFLoggedIn)
							{
								string boardID = GameController.OFLBcode[0][GameController.ActualWorld];
								OpenFeint.GetHighScoreForLeaderboardID(boardID, 1, false);
								string userBoardID = GameController.OFLBcode[0][GameController.ActualWorld];
								OpenFeint.GetHighScoresForLoggedInUserWithPageSize(userBoardID, 1);
							}
							Application.LoadLevel("DummyScene");
						}
						if (GameController.ActualWorld == 1 && GUI.Button(new Rect(322f * this.o_script.multipw - (float)this.ipadbutxoff, 200f * this.o_script.multiph + (float)this.ipadbutoff, 110f * this.o_script.multipw, 44f * this.o_script.multiph), "NEXT TRACK"))
						{
							SpecialFollow.altezza = 3f;
							this.isLoading = true;
							GameController.ActualWorld = 2;
							GameController.ActualLevel = 1;
							GameController.numScorePage = 1;
							this.GUILoading.guiTexture.enabled = true;
							if (GameController.OFLoggedIn)
							{
								string boardID = GameController.OFLBcode[0][GameController.ActualWorld];
								OpenFeint.GetHighScoreForLeaderboardID(boardID, 1, false);
								string userBoardID = GameController.OFLBcode[0][GameController.ActualWorld];
								OpenFeint.GetHighScoresForLoggedInUserWithPageSize(userBoardID, 1);
							}
							Application.LoadLevel("DummyScene");
						}
						if (GameController.ActualWorld == 2 && GUI.Button(new Rect(322f * this.o_script.multipw - (float)this.ipadbutxoff, 200f * this.o_script.multiph + (float)this.ipadbutoff, 110f * this.o_script.multipw, 58f * this.o_script.multiph), "NEXT TRACK"))
						{
							SpecialFollow.altezza = 3f;
							this.isLoading = true;
							this.GUILoading.guiTexture.enabled = true;
							GameController.ActualWorld = 3;
							GameController.ActualLevel = 1;
							GameController.numScorePage = 1;
							if (GameController.OFLoggedIn)
							{
								string boardID = GameController.OFLBcode[0][GameController.ActualWorld];
								OpenFeint.GetHighScoreForLeaderboardID(boardID, 1, false);
								string userBoardID = GameController.OFLBcode[0][GameController.ActualWorld];
								OpenFeint.GetHighScoresForLoggedInUserWithPageSize(userBoardID, 1);
							}
							Application.LoadLevel("DummyScene");
						}
					}
					else if (!this.isLoading && GUI.Button(new Rect(322f * this.o_script.multipw - (float)this.ipadbutxoff, 200f * this.o_script.multiph + (float)this.ipadbutoff, 110f * this.o_script.multipw, 66f * this.o_script.multiph), "NEXT TRACK"))
					{
						SpecialFollow.altezza = 3f;
						this.isLoading = true;
						GameController.ActualLevel = checked(GameController.ActualLevel + 1);
						this.GUILoading.guiTexture.enabled = true;
						GameController.numScorePage = 1;
						if (GameController.OFLoggedIn)
						{
							string boardID = GameController.OFLBcode[checked(GameController.ActualLevel - 1)][GameController.ActualWorld];
							OpenFeint.GetHighScoreForLeaderboardID(boardID, 1, false);
							string userBoardID = GameController.OFLBcode[checked(GameController.ActualLevel - 1)][GameController.ActualWorld];
							OpenFeint.GetHighScoresForLoggedInUserWithPageSize(userBoardID, 1);
						}
						Application.LoadLevel("DummyScene");
					}
				}
			}
		}
		else if (Application.isLoadingLevel)
		{
			if (GameController.oniPad)
			{
				GUI.DrawTexture(new Rect(0f, 0f, 1024f, 768f), GameController.smartDeviceLoadPic);
			}
			else if (GameController.fourthGen)
			{
				GUI.DrawTexture(new Rect(0f, 0f, 960f, 640f), GameController.smartDeviceLoadPic);
			}
			else
			{
				GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), GameController.smartDeviceLoadPic);
			}
			if (GameController.ChallengeActive)
			{
				GUI.Label(new Rect(40f * this.o_script.multipw, 290f * this.o_script.multiph, 300f * this.o_script.multipw, 24f * this.o_script.multiph), GameController.myString);
			}
			this.isLoading_gone = true;
		}
		else if (this.isLoading_gone)
		{
			GameController.smartDeviceLoadPic = null;
		}
	}

	/// <summary>
	/// Runs only while playing. On iPhone it low-pass filters the accelerometer, applies
	/// GameController's calibration, and maps calibrated x to forward and y (negated unless
	/// invertedZ) to sideways. On desktop, negated mouse deltas steer, and Escape resumes from a
	/// pause. Both then go through smoothing and clamping into dir.
	/// </summary>
	public void Update()
	{
		float sideways = default(float);
		float forward;
		if (this.playerstate == this.activeForPlaying)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				this.IphoneAcc = iPhoneInput.acceleration;
				this.IphoneAcc = this.LowPassFilterAccelerometer(this.IphoneAcc);
				Vector3 calibratedAcc = this.o_script.FixAcceleration(this.IphoneAcc);
				forward = calibratedAcc.x;
				if (!GameController.invertedZ)
				{
					sideways = calibratedAcc.y * -1f;
				}
				else
				{
					sideways = calibratedAcc.y;
				}
			}
			else
			{
				forward = Input.GetAxis("Mouse Y") * -1f;
				sideways = Input.GetAxis("Mouse X") * -1f;
				if (this.ispaused && Input.GetKeyDown("escape"))
				{
					this.ispaused = false;
					Time.timeScale = 1f;
					this.GUIGamemenu.guiTexture.enabled = false;
					this.HUDbottom.guiTexture.enabled = true;
					this.GUIFps.guiText.enabled = true;
					Time.fixedDeltaTime = 1f / ((float)this.constantFixedTime) * Time.timeScale;
				}
			}
			// Smoothing is an exponential lerp. With smooth 5 at 60 fps, t ≈ 0.083, so each frame
			// moves about 8% toward the new reading. smooth 0 disables it, and the infinity
			// sentinel skips the first frame.
			if (this.smooth > 0f && this.lastZ != Single.PositiveInfinity)
			{
				sideways = Mathf.Lerp(this.lastZ, sideways, this.smooth * Time.deltaTime);
			}
			this.lastZ = sideways;
			if (this.smooth > 0f && this.lastX != Single.PositiveInfinity)
			{
				forward = Mathf.Lerp(this.lastX, forward, this.smooth * Time.deltaTime);
			}
			this.lastX = forward;
			if (!RigidController.InvertControls)
			{
				// Both axes are clamped to ±0.225. With InvertControls set, the axes swap: x
				// becomes negated forward and z becomes sideways.
				RigidController.dir.z = Mathf.Clamp(forward, 0.225f * -1f, 0.225f);
				RigidController.dir.x = Mathf.Clamp(sideways, 0.225f * -1f, 0.225f);
			}
			else
			{
				RigidController.dir.x = Mathf.Clamp(forward, 0.225f * -1f, 0.225f) * -1f;
				RigidController.dir.z = Mathf.Clamp(sideways, 0.225f * -1f, 0.225f);
			}
		}
	}

	/// <summary>
	/// Each physics step it tracks airborne time and jump cooldown, reads touches or keys, fires
	/// jumps, runs the intro countdown or starts play, runs the end-of-level sequence, and while
	/// playing applies death, dizziness, trail, sound, steering gravity and idle sleep.
	/// </summary>
	public void FixedUpdate()
	{
		float spinSpeed = default(float);
		this.input_received = false;
		// groundedTime counts airborne steps and is reset on landing. jumpLimit counts steps since
		// the last jump up to 5, and a jump needs 5 steps (0.1 s) since the previous one.
		if (!this.ispaused && this.playerstate == this.activeForPlaying)
		{
			if (!RigidController.grounded)
			{
				this.groundedTime = checked(this.groundedTime + 1);
			}
			if (this.jumpLimit < 5)
			{
				this.jumpLimit = checked(this.jumpLimit + 1);
			}
			if (this.jumpLimit > 1000)
			{
				this.jumpLimit = 100;
			}
		}
		RigidController.jump = false;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// During stand-by, live touches are counted so that two fingers can skip the intro
			// further down.
			this.fingerCount = 0;
			if (this.playerstate == this.activeStandBy)
			{
				iPhoneTouch[] standByTouches = iPhoneInput.touches;
				for (int i = 0; i < standByTouches.Length; i = checked(i + 1))
				{
					if (standByTouches[i].phase != iPhoneTouchPhase.Ended && standByTouches[i].phase != iPhoneTouchPhase.Canceled)
					{
						this.fingerCount = checked(this.fingerCount + 1);
					}
				}
			}
			if (this.playerstate == this.activeForPlaying && !this.ispaused && !this.ispausedtutorial)
			{
				iPhoneTouch[] touches = iPhoneInput.touches;
				for (int j = 0; j < touches.Length; j = checked(j + 1))
				{
					if (touches[j].phase != iPhoneTouchPhase.Ended && touches[j].phase != iPhoneTouchPhase.Canceled)
					{
						this.fingerCount = checked(this.fingerCount + 1);
						float touchX = touches[j].position.x;
						float touchY = touches[j].position.y;
						// Unity touch y grows upward, so on a 480x320 layout these zones are:
						// top-left is pause, bottom-left 64x64 is boost, top-right is calibrate. A
						// touch elsewhere that just began jumps if the ball is grounded or has
						// been airborne for fewer than 5 steps.
						if (touchX > 0f && touchX < 50f * this.o_script.multipw && touchY > 270f * this.o_script.multiph)
						{
							this.ispaused = true;
							this.GUIGamemenu.guiTexture.enabled = true;
							this.HUDbottom.guiTexture.enabled = false;
							this.GUIFps.guiText.enabled = false;
							this.audio.Pause();
							// Zeroing both time values freezes physics. The RESUME button in
							// OnGUI, or Escape in Update, brings them back.
							Time.timeScale = 0f;
							Time.fixedDeltaTime = 0f;
						}
						else if (touchX > 0f && touchX < 64f * this.o_script.multipw && touchY < 64f * this.o_script.multiph)
						{
							// Each step the boost is held costs 1 hydrogen and multiplies
							// horizontal velocity by 1.025 while |vx|+|vz| is under 45. For
							// example, (20, 10) becomes (20.5, 10.25). It also swaps in the boost
							// trail and sound.
							if (GameController.HydrogenLeft > 0)
							{
								this.audio.clip = this.thirdPersonS.boostSound;
								if (!this.audio.isPlaying)
								{
									this.audio.Play();
								}
								if (touches[j].phase == iPhoneTouchPhase.Began)
								{
									this.zParticleEmitter.audio.PlayOneShot(this.thirdPersonS.boostStart);
								}
								this.TR.time = 0.45f;
								this.TR.startWidth = 0.75f;
								this.TR.endWidth = 0.1f;
								this.TR.renderer.material = this.trailmat2;
								if (Mathf.Abs(this.rigidbody.velocity.x) + Mathf.Abs(this.rigidbody.velocity.z) < 45f)
								{
									float boostedX = this.rigidbody.velocity.x * 1.025f;
									Vector3 velocity = this.rigidbody.velocity;
									velocity.x = boostedX;
									this.rigidbody.velocity = velocity;
									float boostedZ = this.rigidbody.velocity.z * 1.025f;
									velocity = this.rigidbody.velocity;
									velocity.z = boostedZ;
									this.rigidbody.velocity = velocity;
								}
								this.audio.pitch = 1f + Mathf.Abs(this.rigidbody.velocity.z + this.rigidbody.velocity.x) * 0.01f;
								GameController.HydrogenLeft = checked(GameController.HydrogenLeft - 1);
								this.GUIFlashButton.guiTexture.color = new Color(1f, 1f, 1f, 0.5f);
							}
							else
							{
								this.TR.renderer.material = this.trailmat;
								this.TR.time = 0.35f;
								this.TR.startWidth = 0.45f;
								this.TR.endWidth = 0.05f;
								this.audio.Pause();
								this.audio.clip = this.thirdPersonS.mainSound;
							}
						}
						else if (touchX > 416f * this.o_script.multipw && touchX < 479f * this.o_script.multipw && touchY > 250f * this.o_script.multiph)
						{
							this.hudobj.audio.Play();
							this.o_script.CalibrateAccelerometer();
						}
						else if (touches[j].phase == iPhoneTouchPhase.Began)
						{
							if (RigidController.grounded || this.groundedTime < 5)
							{
								if (this.jumpLimit >= 5)
								{
									if (!RigidController.jump)
									{
										RigidController.jump = true;
									}
								}
							}
						}
					}
					else if (this.audio.clip != this.thirdPersonS.mainSound)
					{
						this.TR.renderer.material = this.trailmat;
						this.TR.time = 0.35f;
						this.TR.startWidth = 0.45f;
						this.TR.endWidth = 0.05f;
						this.audio.Pause();
						this.audio.clip = this.thirdPersonS.mainSound;
					}
				}
			}
			// The boost button dims as hydrogen drops: 100 gives 0.85, and 17 gives 0.85 - 83/166
			// = 0.35. An empty tank shows flat 0.25 grey.
			if (GameController.HydrogenLeft > 0)
			{
				this.GUIFlashButton.guiTexture.color = new Color(0.85f - ((float)(100 - GameController.HydrogenLeft) / 166f), 0.85f - ((float)(100 - GameController.HydrogenLeft) / 166f), 0.85f - ((float)(100 - GameController.HydrogenLeft) / 166f), 0.5f);
			}
			else
			{
				this.GUIFlashButton.guiTexture.color = new Color(0.25f, 0.25f, 0.25f, 0.5f);
			}
		}
		else
		{
			RigidController.jump = Input.GetKeyDown("space");
			if (RigidController.jump)
			{
				if (RigidController.grounded || this.groundedTime <= 5)
				{
					RigidController.jump = true;
				}
				else
				{
					RigidController.jump = false;
				}
			}
			if (Input.GetKeyDown("tab"))
			{
				this.ispaused = true;
				this.GUIGamemenu.guiTexture.enabled = true;
				Time.timeScale = 0f;
				Time.fixedDeltaTime = 0f;
				this.audio.Pause();
				this.o_script.CalibrateAccelerometer();
				GC.Collect();
			}
		}
		// A jump sets vertical velocity to 500/100 = 5 (integer division) and resets the cooldown.
		// It sets ThirdPersonStatus.health to 13, the same value as the other contact-dependent
		// checks use.
		if (!this.ispaused && this.playerstate == this.activeForPlaying && RigidController.jump)
		{
			this.rigidbody.inertiaTensorRotation = Quaternion.identity;
			int jumpVelocity = this.jumpSpeed / 100;
			Vector3 velocity = this.rigidbody.velocity;
			velocity.y = (float)jumpVelocity;
			this.rigidbody.velocity = velocity;
			this.jumpLimit = 0;
			RigidController.jump = false;
			this.fingerCount = 0;
			ThirdPersonStatus.health = 13;
			this.zParticleEmitter.audio.PlayOneShot(this.thirdPersonS.jumpSound);
		}
		// The intro countdown runs while the clip plays. At 150 steps left, Ready shows; at 50,
		// Go; at 1, the clip is stopped, which lets the stand-by branch start play on the next
		// step.
		if (this.MainCam.animation.IsPlaying(RigidController.animationString))
		{
			this.animtimer = checked(this.animtimer - 1);
			// skipfadec climbs to 50 and back down to 0, so the skip hint's alpha (count/100)
			// pulses between 0 and 0.5.
			if (this.skipfadew != 0)
			{
				if (this.skipfadec <= 0)
				{
					this.skipfadew = 0;
				}
				this.skipfadec = checked(this.skipfadec - 1);
			}
			else
			{
				this.skipfadec = checked(this.skipfadec + 1);
				if (this.skipfadec >= 50)
				{
					this.skipfadew = 1;
				}
			}
			this.SKIPINFO.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, (float)this.skipfadec * 1f / 100f);
			if (this.animtimer == checked(3 * this.constantFixedTime))
			{
				this.SKIPINFO.guiTexture.enabled = false;
				this.GUIReady.guiTexture.enabled = true;
				this.GUIReady.audio.Play();
			}
			if (this.animtimer == checked(1 * this.constantFixedTime))
			{
				this.GUIReady.guiTexture.enabled = false;
				this.GUIGo.guiTexture.enabled = true;
				this.GUIGo.audio.Play();
			}
			if (this.animtimer == 1)
			{
				this.MainCam.animation.Stop();
			}
			// Skipping needs two fingers or Space, and only before Ready or Go is shown. It jumps
			// the countdown to 149 steps and the clip to 85% so that Ready plays at once.
			if (this.fingerCount > 1 || Input.GetKeyDown("space"))
			{
				if (!this.GUIReady.guiTexture.enabled && !this.GUIGo.guiTexture.enabled)
				{
					this.animtimer = checked(3 * this.constantFixedTime - 1);
					this.MainCam.animation[RigidController.animationString].normalizedTime = 0.85f;
					this.ENDTIME.guiText.enabled = false;
					this.GUIReady.guiTexture.enabled = true;
					this.GUIGo.guiTexture.enabled = false;
					this.GUIReady.audio.Play();
					this.SKIPINFO.guiTexture.enabled = false;
					this.fingerCount = 0;
				}
			}
		}
		else if (this.playerstate == this.activeStandBy && !this.ispaused)
		{
			this.playerstate = this.activeForPlaying;
			this.timescript.enabled = true;
			this.timerobj.guiText.enabled = true;
			this.mphscript.enabled = true;
			this.mphobj.guiText.enabled = true;
			this.hudscript.enabled = true;
			this.hudobj.guiTexture.enabled = true;
			this.GUISpeedGauge.guiTexture.enabled = true;
			this.GUIhlevel.renderer.enabled = true;
			this.GUIFlashButton.guiTexture.enabled = true;
			this.GUIBolla.guiTexture.enabled = true;
			this.GUIGo.guiTexture.enabled = false;
			this.aspawn = GameObject.Find("spawnPoint1START");
			Vector3 position = this.aspawn.transform.position;
			this.transform.position = position + Vector3.up;
			this.MainCam.transform.position = position + Vector3.up * 2.5f;
			if (GameController.PhysMat != 0 && GameController.PhysMat != 4)
			{
				this.playerobj.transform.renderer.enabled = true;
			}
			else
			{
				this.playermetal.transform.renderer.enabled = true;
				this.playerblue.transform.renderer.enabled = true;
			}
			if (GameController.ActualWorld != 5)
			{
				if (GameController.OFLoggedIn && (GameController.PlayerRank > 0 || GameController.ChallengeActive))
				{
					this.HUDbottom.guiTexture.enabled = true;
					this.GUIFps.guiText.enabled = true;
				}
				else
				{
					this.HUDbottom.guiTexture.enabled = false;
					this.GUIFps.guiText.enabled = false;
				}
			}
			this.blobShadow.active = true;
			this.rigidbody.useGravity = true;
			RigidController.grounded = false;
			SingleRing singleRing = (SingleRing)this.aspawn.GetComponent(typeof(SingleRing));
			singleRing.SpawnRing();
		}
		// The end sequence, counted from 5, which LevelCompleted sets. HUD fades until step 11,
		// the ball brakes until 110, the end screens fade in after 110, the final time fades in
		// after 180, and everything settles after 250.
		if (this.playerstate == this.waitingForLoad)
		{
			this.levelEndCounter = checked(this.levelEndCounter + 1);
			// HUD alpha is 0.5 - c*0.05, so step 8 gives 0.1. At step 11 (50/5 + 1) the HUD
			// elements are hidden.
			if (this.levelEndCounter > 1 && (float)this.levelEndCounter < (float)checked(this.constantFixedTime / 5 + 1))
			{
				this.hudobj.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f - (float)this.levelEndCounter * 0.5f / 10f);
				this.GUISpeedGauge.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f - (float)this.levelEndCounter * 0.5f / 10f);
				this.GUIFlashButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f - (float)this.levelEndCounter * 0.5f / 10f);
			}
			if (this.levelEndCounter == checked(this.constantFixedTime / 5 + 1))
			{
				this.hudobj.guiTexture.enabled = false;
				this.GUISpeedGauge.guiTexture.enabled = false;
				this.GUIhlevel.renderer.enabled = false;
				this.GUIFlashButton.guiTexture.enabled = false;
				this.mphobj.guiText.enabled = false;
			}
			// From step 11 to 109, while the ball still moves, each step adds 1 to drag and 2 to
			// angular drag, and puffs with about 47% chance. It also lowers timeScale by 0.001 so
			// the finish slows down slightly.
			if ((float)this.levelEndCounter > (float)this.constantFixedTime / 5f && (float)this.levelEndCounter < (float)this.constantFixedTime * 2.2f && (this.rigidbody.angularVelocity != Vector3.zero || this.rigidbody.velocity != Vector3.zero))
			{
				this.rigidbody.drag = this.rigidbody.drag + 1f;
				this.rigidbody.angularDrag = this.rigidbody.angularDrag + 2f;
				float chance = UnityEngine.Random.value;
				if (chance >= 0.533f)
				{
					GameObject puff = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Puff_Particles"), this.transform.position, this.transform.rotation);
					puff.renderer.enabled = true;
				}
				if (Time.timeScale > 0f)
				{
					Time.timeScale -= 0.001f;
					Time.fixedDeltaTime = 1f / ((float)this.constantFixedTime) * Time.timeScale;
				}
			}
			// Once past step 139, the counter jumps to 151 and normal time is restored, so the
			// slow-down cannot carry into the menus.
			if ((float)this.levelEndCounter > (float)this.constantFixedTime * 2.78f && this.levelEndCounter < checked(this.constantFixedTime * 3 + 1))
			{
				this.levelEndCounter = checked(this.constantFixedTime * 3 + 1);
				Time.timeScale = 1f;
				Time.fixedDeltaTime = 1f / ((float)this.constantFixedTime) * Time.timeScale;
			}
			// After step 110 the ball is put to sleep and the end screens fade in at c*0.0025, for
			// example 0.38 at step 151.
			if ((float)this.levelEndCounter > (float)this.constantFixedTime * 2.2f)
			{
				this.rigidbody.Sleep();
				this.GUIEndlevelOK.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, (float)this.levelEndCounter * 0.5f / 200f);
				this.GUIEndlevelBAD.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, (float)this.levelEndCounter * 0.5f / 200f);
			}
			if ((float)this.levelEndCounter > (float)this.constantFixedTime * 3.6f)
			{
				this.ENDTIME.guiText.material.color = new Color(1f, 1f, 1f, (float)this.levelEndCounter * 1f / 300f);
			}
			// After step 250 the final colours are fixed and the counter is parked at 251, so
			// these branches stop changing anything.
			if (this.levelEndCounter > checked(this.constantFixedTime * 5))
			{
				this.ENDTIME.guiText.material.color = new Color(1f, 1f, 1f, 1f);
				this.GUIEndlevelOK.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				this.GUIEndlevelBAD.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				if (this.levelEndCounter > checked(this.constantFixedTime * 3))
				{
					this.levelEndCounter = checked(this.constantFixedTime * 5 + 1);
				}
			}
		}
		if (this.playerstate == this.activeForPlaying)
		{
			// After a crash the ball stays hidden for 50 steps (one second). It is then shown
			// again, the shatter effect is destroyed and Die is called.
			if (RigidController.AboutToDie > 0)
			{
				RigidController.AboutToDie = checked(RigidController.AboutToDie + 1);
				switch (GameController.PhysMat)
				{
					case 0:
					case 4:
						this.playermetal.transform.renderer.enabled = false;
						this.playerblue.transform.renderer.enabled = false;
						break;
					default:
						this.playerobj.transform.renderer.enabled = false;
						break;
				}
				this.blobShadow.active = false;
				if (RigidController.AboutToDie > 50)
				{
					RigidController.AboutToDie = 0;
					switch (GameController.PhysMat)
					{
						case 0:
						case 4:
							this.playermetal.transform.renderer.enabled = true;
							this.playerblue.transform.renderer.enabled = true;
							break;
						default:
							this.playerobj.transform.renderer.enabled = true;
							break;
					}
					this.blobShadow.active = true;
					UnityEngine.Object.Destroy(this.PS);
					this.PS = new GameObject();
					this.thirdPersonS.Die();
				}
			}
			// Dizzy phases by step: at 2, a random push up to 500 on x and z; under 100, steering
			// rotated (x becomes -z, z becomes -x); 100 to 249, both axes reversed; 250 to 499,
			// random jitter of ±100; past 500, reset and the birds are removed.
			if (RigidController.isDrunk > 0)
			{
				RigidController.isDrunk = checked(RigidController.isDrunk + 1);
				if (RigidController.isDrunk == 2)
				{
					if (Application.platform == RuntimePlatform.IPhonePlayer)
					{
						iPhoneUtils.Vibrate();
					}
					this.rigidbody.AddForce(UnityEngine.Random.value * 500f, 0f, UnityEngine.Random.value * 500f);
				}
				if (RigidController.isDrunk < 100)
				{
					float drunkX = RigidController.dir.x;
					RigidController.dir.x = RigidController.dir.z * -1f;
					RigidController.dir.z = drunkX * -1f;
				}
				if (RigidController.isDrunk >= 100 && RigidController.isDrunk < 250)
				{
					RigidController.dir.x = RigidController.dir.x * -1f;
					RigidController.dir.z = RigidController.dir.z * -1f;
				}
				if (RigidController.isDrunk >= 250 && RigidController.isDrunk < 500)
				{
					this.rigidbody.AddForce(-100f + UnityEngine.Random.value * 200f, 0f, -100f + UnityEngine.Random.value * 200f);
				}
				if (RigidController.isDrunk > 500)
				{
					RigidController.isDrunk = 0;
					if (this.DrunkB)
					{
						UnityEngine.Object.Destroy(this.DrunkB);
						this.DrunkB = new GameObject();
					}
					if (this.DrunkB2)
					{
						UnityEngine.Object.Destroy(this.DrunkB2);
						this.DrunkB2 = new GameObject();
					}
				}
			}
			// Any touch, or tilt beyond 0.06 on either axis, counts as input. The idle-sleep code
			// below wakes the ball only on input.
			if (this.fingerCount > 0 || Mathf.Abs(RigidController.dir.x) > 0.06f || Mathf.Abs(RigidController.dir.z) > 0.06f)
			{
				this.input_received = true;
			}
			// These ThirdPersonStatus.health values hide the ball at 2, and hide the trail below
			// 3. Otherwise the trail shows when |vx|+|vy|+|vz| exceeds 2.
			if (ThirdPersonStatus.health == 2)
			{
				switch (GameController.PhysMat)
				{
					case 0:
					case 4:
						this.playermetal.transform.renderer.enabled = false;
						this.playerblue.transform.renderer.enabled = false;
						break;
					default:
						this.playerobj.transform.renderer.enabled = false;
						break;
				}
			}
			if (ThirdPersonStatus.health < 3)
			{
				this.sciaEmitter.renderer.enabled = false;
			}
			else if (Mathf.Abs(this.rigidbody.velocity.x) + Mathf.Abs(this.rigidbody.velocity.y) + Mathf.Abs(this.rigidbody.velocity.z) > 2f)
			{
				this.sciaEmitter.renderer.enabled = true;
			}
			else
			{
				this.sciaEmitter.renderer.enabled = false;
			}
			// spinSpeed sums the absolute angular velocity components, and the speed readout is
			// twice that. For example, 4 + 1 + 0.5 gives 11.
			spinSpeed = Mathf.Abs(this.rigidbody.angularVelocity.x) + Mathf.Abs(this.rigidbody.angularVelocity.y) + Mathf.Abs(this.rigidbody.angularVelocity.z);
			GameController.PlayerActualSpeed = checked((int)(spinSpeed * 2f));
			// While grounded, the rolling sound follows the spin above 5.5: spin 10 gives pitch
			// 0.6 and volume 0.2. Steering writes dir times multiplierForce into the x and z of
			// global gravity and leaves y as it is.
			if (RigidController.grounded)
			{
				if (spinSpeed > 5.5f)
				{
					this.audio.pitch = 0.5f + spinSpeed * 0.01f;
					this.audio.volume = 0f + spinSpeed * 0.02f;
				}
				else
				{
					this.audio.pitch = 0.5f;
					this.audio.volume = 0f;
				}
				Vector3 gravity = Physics.gravity;
				gravity.x = RigidController.dir.x * this.multiplierForce;
				Physics.gravity = gravity;
				gravity = Physics.gravity;
				gravity.z = RigidController.dir.z * this.multiplierForce;
				Physics.gravity = gravity;
				if (this.rigidbody.angularVelocity == Vector3.zero && this.rigidbody.velocity == Vector3.zero)
				{
					this.fAsleep = true;
				}
			}
			else
			{
				// While airborne, horizontal gravity is zeroed so steering does nothing in the
				// air. After more than 10 airborne steps (outside a crash), KillHealth is called;
				// the landing branches reset this counter.
				Vector3 gravity = Physics.gravity;
				gravity.x = 0f;
				Physics.gravity = gravity;
				gravity = Physics.gravity;
				gravity.z = 0f;
				Physics.gravity = gravity;
				if (!this.ispaused)
				{
					if (RigidController.AboutToDie == 0)
					{
						this.inAirCounter = checked(this.inAirCounter + 1);
					}
					if (this.inAirCounter > 10)
					{
						this.thirdPersonS.KillHealth();
						this.inAirCounter = 0;
					}
				}
			}
			// Stillness on the ground sets fAsleep. After 50 still steps the emitter is placed
			// level, 0.5 above the ball, and starts emitting. The light then dims by 0.005 per
			// step to 0.255, and the emitter's sound starts once it is below that; from 0.5 that
			// takes about 49 steps.
			if (this.fAsleep)
			{
				this.fAsleep_timer = checked(this.fAsleep_timer + 1);
			}
			if (this.fAsleep_timer >= this.constantFixedTime)
			{
				if (this.fAsleep_timer == this.constantFixedTime)
				{
					Quaternion rotation = this.zParticleEmitter.gameObject.transform.rotation;
					rotation.x = 0f;
					this.zParticleEmitter.gameObject.transform.rotation = rotation;
					rotation = this.zParticleEmitter.gameObject.transform.rotation;
					rotation.y = 0f;
					this.zParticleEmitter.gameObject.transform.rotation = rotation;
					rotation = this.zParticleEmitter.gameObject.transform.rotation;
					rotation.z = 0f;
					this.zParticleEmitter.gameObject.transform.rotation = rotation;
					this.zParticleEmitter.gameObject.transform.position = this.transform.position;
					float emitterY = this.transform.position.y + 0.5f;
					Vector3 emitterPosition = this.zParticleEmitter.gameObject.transform.position;
					emitterPosition.y = emitterY;
					this.zParticleEmitter.gameObject.transform.position = emitterPosition;
					this.zParticleEmitter.emit = true;
				}
				if (this.DirLight.light.intensity > 0.255f)
				{
					this.DirLight.light.intensity -= 0.005f;
					if (!this.zParticleEmitter.audio.isPlaying && this.DirLight.light.intensity < 0.255f)
					{
						this.zParticleEmitter.audio.Play();
					}
				}
			}
			// Input while asleep nudges the ball up, stops the effect and sound, and restores the
			// saved light intensity.
			if (this.input_received && this.fAsleep)
			{
				this.rigidbody.AddForce(0f, 50f, 0f);
				this.fAsleep = false;
				this.fAsleep_timer = 0;
				this.zParticleEmitter.emit = false;
				this.zParticleEmitter.audio.Stop();
				this.DirLight.light.intensity = this.oldDirIntensity;
			}
		}
	}

	/// <summary>
	/// Finishes a run. It stops the timer and speed readouts, switches to waiting-for-load and
	/// starts levelEndCounter at 5 so FixedUpdate's end sequence begins, then copies the timer text
	/// to ENDTIME. Outside the tutorial, it scores the run, updates unlocks, achievements and
	/// challenges, and saves the local best.
	/// </summary>
	public void LevelCompleted()
	{
		string timeText = null;
		int storedScore = default(int);
		string achievementCode = null;
		string worldAchievementCode = null;
		string leaderboardCode = null;
		string trackName = null;
		string scoreKey = null;
		string challengeMessage = null;
		string prefKey = null;
		this.mphscript.StopMph();
		this.mphobj.guiText.enabled = false;
		this.timescript.StopTimer();
		this.timerobj.guiText.enabled = false;
		this.GUIBolla.guiTexture.enabled = false;
		this.levelEndCounter = 1;
		this.playerstate = this.waitingForLoad;
		this.levelEndCounter = 5;
		this.fAsleep_timer = 0;
		this.gameObject.audio.Pause();
		this.ENDTIME.guiText.text = this.timescript.guiText.text;
		this.ENDTIME.guiText.material.color = new Color(1f, 1f, 1f, 0f);
		this.ENDTIME.guiText.enabled = true;
		timeText = this.ENDTIME.guiText.text;
		if (GameController.ActualWorld != 5)
		{
			leaderboardCode = GameController.OFLBcode[checked(GameController.ActualLevel - 1)][GameController.ActualWorld];
			achievementCode = GameController.OFALcode[checked(GameController.ActualLevel - 1)][GameController.ActualWorld];
			trackName = GameController.altName[checked(GameController.ActualLevel - 1)][GameController.ActualWorld];
			// subScore is the target minus the run time, both packed as minutes*10000 +
			// seconds*100 + hundredths. With target 12345 (1'23''.45) and a run of 1'20''.10
			// (12010), subScore is 335; positive means the target was beaten.
			this.subScore = checked(this.subScore + GUITimer.minutes * 10000);
			this.subScore = checked(this.subScore + GUITimer.seconds * 100);
			this.subScore = checked(this.subScore + GUITimer.fraction);
			int[] levelScores = GameController.pScore[RuntimeServices.NormalizeArrayIndex(GameController.pScore, checked(GameController.ActualLevel - 1))];
			this.subScore = checked(levelScores[RuntimeServices.NormalizeArrayIndex(levelScores, GameController.ActualWorld)] - this.subScore);
			PlayerPrefs.SetInt("NumSvL", GameController.HydrogenLeft);
			if (this.subScore > 0)
			{
				if (this.thirdPersonS.levelCompleteSound)
				{
					this.GUIEndlevelOK.guiTexture.color = new Color(1f, 1f, 1f, 0f);
					this.GUIEndlevelOK.guiTexture.enabled = true;
					AudioSource.PlayClipAtPoint(this.thirdPersonS.levelCompleteSound, this.MainCam.transform.position, 2f);
				}
				// On success the track's achievement and score are submitted, the track is marked
				// unlocked, and all eight tracks of the world are counted at 12.5% each. When all
				// are unlocked, the next region is unlocked, and world 4 also marks the game
				// finished.
				OpenFeint.UnlockAchievement(achievementCode);
				OpenFeint.SubmitHighScore((long)this.subScore, timeText, leaderboardCode);
				prefKey = GameController.WorldStrings[RuntimeServices.NormalizeArrayIndex(GameController.WorldStrings, GameController.ActualWorld)] + GameController.ActualLevel + "_unlocked";
				PlayerPrefs.SetInt(prefKey, 1);
				int trackIndex = 0;
				int unlocked = 0;
				bool allUnlocked = true;
				float progress = 0f;
				trackIndex = 1;
				while (trackIndex < 9)
				{
					prefKey = GameController.WorldStrings[RuntimeServices.NormalizeArrayIndex(GameController.WorldStrings, GameController.ActualWorld)] + trackIndex + "_unlocked";
					unlocked = PlayerPrefs.GetInt(prefKey);
					if (unlocked == 1)
					{
						progress += 12.5f;
					}
					else
					{
						allUnlocked = false;
					}
					trackIndex = checked(trackIndex + 1);
				}
				worldAchievementCode = GameController.OFAWcode[0][GameController.ActualWorld];
				if (allUnlocked)
				{
					OpenFeint.UpdateAchievement(worldAchievementCode, 100f, true);
					int actualWorld = GameController.ActualWorld;
					if (actualWorld != 0)
					{
						if (actualWorld != 1)
						{
							if (actualWorld != 2)
							{
								if (actualWorld != 3)
								{
									if (actualWorld == 4)
									{
										PlayerPrefs.SetInt("unlocked_Space", 1);
										PlayerPrefs.SetInt("HasFinishedTheGame", 1);
									}
								}
								else
								{
									PlayerPrefs.SetInt("unlocked_East", 1);
								}
							}
							else
							{
								PlayerPrefs.SetInt("unlocked_North", 1);
							}
						}
						else
						{
							PlayerPrefs.SetInt("unlocked_West", 1);
						}
					}
					else
					{
						PlayerPrefs.SetInt("unlocked_South", 1);
					}
				}
				else
				{
					OpenFeint.UpdateAchievement(worldAchievementCode, progress, true);
				}
			}
			else if (this.thirdPersonS.levelUncompleteSound)
			{
				this.GUIEndlevelBAD.guiTexture.color = new Color(1f, 1f, 1f, 0f);
				this.GUIEndlevelBAD.guiTexture.enabled = true;
				AudioSource.PlayClipAtPoint(this.thirdPersonS.levelUncompleteSound, this.MainCam.transform.position, 2f);
			}
			// A challenge is won when this run's margin over target beats the margin stored with
			// the incoming challenge. Either way both challenge flags are cleared and the
			// leaderboards are refreshed.
			if (GameController.ChallengeActive)
			{
				if (this.subScore > PlayerPrefs.GetInt("IncomingChallengeScore"))
				{
					PlayerPrefs.SetInt("ChallengeScore", this.subScore);
					PlayerPrefs.SetString("ChallengeTime", timeText);
					PlayerPrefs.SetString("ChallengeUser", GameController.OFplayername);
					PlayerPrefs.SetInt("ChallengeWorld", GameController.ActualWorld);
					PlayerPrefs.SetInt("ChallengeLevel", GameController.ActualLevel);
					GameController.outgoingChallengeKeys = new string[]
					{
						"ChallengeScore",
						"ChallengeTime",
						"ChallengeWorld",
						"ChallengeLevel",
						"ChallengeUser"
					};
					challengeMessage = "You have beaten " + PlayerPrefs.GetString("IncomingChallengeUser") + " on " + trackName + " with  " + timeText;
					OpenFeint.SubmitChallengeResult(OpenFeint.eChallengeResult.eChallengeResult_Complete, challengeMessage);
					OpenFeint.DisplayChallengeCompletedModalWithPlayerPrefs(OpenFeint.eChallengeResult.eChallengeResult_Complete, "You beat " + PlayerPrefs.GetString("IncomingChallengeUser") + " Re-challenge him!", "Hey " + PlayerPrefs.GetString("IncomingChallengeUser") + ", I made it in: " + timeText + " vs your time: " + PlayerPrefs.GetString("IncomingChallengeTime") + " Beat me if you can!", GameController.outgoingChallengeKeys);
				}
				else
				{
					OpenFeint.SubmitChallengeResult(OpenFeint.eChallengeResult.eChallengeResult_Declined, "You lost on " + trackName + " with  " + timeText);
				}
				GameController.challengeLaunched = false;
				GameController.ChallengeActive = false;
				string leaderboardID = GameController.OFLBcode[checked(GameController.ActualLevel - 1)][GameController.ActualWorld];
				OpenFeint.GetHighScoresForLoggedInUserWithPageSize(leaderboardID, 1);
				string boardID = GameController.OFLBcode[checked(GameController.ActualLevel - 1)][GameController.ActualWorld];
				OpenFeint.GetHighScoreForLeaderboardID(boardID, 1, false);
			}
			scoreKey = GameController.WorldStrings[RuntimeServices.NormalizeArrayIndex(GameController.WorldStrings, GameController.ActualWorld)] + GameController.ActualLevel + "_score";
			prefKey = GameController.WorldStrings[RuntimeServices.NormalizeArrayIndex(GameController.WorldStrings, GameController.ActualWorld)] + GameController.ActualLevel + "_time";
			storedScore = PlayerPrefs.GetInt(scoreKey);
			// Finishing while dizzy (counter 1 to 501) with a beaten target grants an achievement.
			// The dizziness and its birds are then cleared.
			if (RigidController.isDrunk > 0 && RigidController.isDrunk < 502)
			{
				if (this.subScore > 0)
				{
					OpenFeint.UpdateAchievement("211394", 100f, true);
				}
				RigidController.isDrunk = 0;
				if (this.DrunkB)
				{
					UnityEngine.Object.Destroy(this.DrunkB);
					this.DrunkB = new GameObject();
				}
				if (this.DrunkB2)
				{
					UnityEngine.Object.Destroy(this.DrunkB2);
					this.DrunkB2 = new GameObject();
				}
			}
			// The local best keeps the larger margin. A stored 0 counts as unset, so any result,
			// even a negative margin, replaces it.
			if (this.subScore > storedScore || storedScore == 0)
			{
				PlayerPrefs.SetInt(scoreKey, this.subScore);
				PlayerPrefs.SetString(prefKey, this.ENDTIME.guiText.text);
			}
		}
		else
		{
			AudioSource.PlayClipAtPoint(this.thirdPersonS.levelCompleteSound, this.MainCam.transform.position, 2f);
			OpenFeint.UpdateAchievement("221294", 100f, true);
			PlayerPrefs.SetInt("HasFinishedTutorial", 1);
		}
		GC.Collect();
	}

	/// <summary>
	/// An exponential moving average that keeps its state in lowPassValue. With a previous x of 0
	/// and a new reading of 0.6, it returns 0.1.
	/// </summary>
	public Vector3 LowPassFilterAccelerometer(Vector3 newSample)
	{
		this.lowPassValue = Vector3.Lerp(this.lowPassValue, newSample, this.LowPassFilterFactor);
		return this.lowPassValue;
	}

	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor. Tagging the object
	/// Player there keeps the tag without a manual step.
	/// </summary>
	public void Reset()
	{
		this.gameObject.tag = "Player";
	}

	/// <summary>
	/// Multiplying by mass makes the push's acceleration independent of BallMass. A unit direction
	/// with force 10 on a mass-2 ball applies 20, which is still an acceleration of 10.
	/// </summary>
	public void SuperSpeed(Vector3 direzione, float theforce)
	{
		this.rigidbody.AddForce(direzione * theforce * this.rigidbody.mass);
	}

	/// <summary>
	/// The argument is ignored. Both linear and angular velocity are zeroed and the body is put to
	/// sleep, so the ball stops dead.
	/// </summary>
	public void SuperBreak(object theforce)
	{
		this.rigidbody.velocity = Vector3.zero;
		this.rigidbody.angularVelocity = Vector3.zero;
		this.rigidbody.Sleep();
	}

	public void SuperAirBreak(object theforce)
	{
		this.rigidbody.velocity = Vector3.zero;
		this.rigidbody.angularVelocity = Vector3.zero;
		this.rigidbody.Sleep();
	}

	public void SuperBoost(Vector3 direzione, float theforce)
	{
		this.rigidbody.AddForce(direzione * theforce * this.rigidbody.mass);
	}

	/// <summary>
	/// Draws every panel whose flag is 1, in 480x320 window coordinates. OK advances those flags to
	/// 2, clears both pause flags and restores normal time, which undoes the freeze OnGUI applied.
	/// </summary>
	public void tutorialWin(int windowID)
	{
		if (RigidController.tutStarted == 1)
		{
			GUI.DrawTexture(new Rect(164f, 61f, 152f, 93f), (Texture)Resources.Load("tutball"));
			GUI.Label(new Rect(80f, 160f, 320f, 160f), "To control the ball, gently tilt the device.");
		}
		if (RigidController.tutHud == 1)
		{
			GUI.DrawTexture(new Rect(38f, 12f, 409f, 71f), (Texture)Resources.Load("tuthud"));
			GUI.Label(new Rect(80f, 85f, 320f, 160f), "Up in the left corner, the pause button, touching the top right corner will instantly calibrate.");
		}
		if (RigidController.tutCheck == 1)
		{
			GUI.DrawTexture(new Rect(165f, 61f, 150f, 90f), (Texture)Resources.Load("tutcheck"));
			GUI.Label(new Rect(80f, 150f, 320f, 140f), "Life is better with it. The ball will restart from here.");
		}
		if (RigidController.tutCurve == 1)
		{
			GUI.DrawTexture(new Rect(208f, 51f, 64f, 64f), GameObject.Find("BalloonCurveDanger").guiTexture.texture);
			GUI.Label(new Rect(80f, 105f, 320f, 140f), "This means that you have to be ready for a tight curve. Slow down and bend the device accordingly.");
		}
		if (RigidController.tutHole == 1)
		{
			GUI.DrawTexture(new Rect(208f, 51f, 64f, 64f), GameObject.Find("BalloonHoleDanger").guiTexture.texture);
			GUI.Label(new Rect(80f, 105f, 320f, 140f), "This advice means you need to press one of the jump buttons to cross the gap in the track !");
		}
		if (RigidController.tutSlope == 1)
		{
			GUI.DrawTexture(new Rect(208f, 51f, 64f, 64f), GameObject.Find("BalloonSlopeDanger").guiTexture.texture);
			GUI.Label(new Rect(80f, 105f, 320f, 140f), "You can get a lot of speed riding down the slopes, try to keep your ball straight the whole way !");
		}
		if (RigidController.tutDanger == 1)
		{
			GUI.DrawTexture(new Rect(208f, 61f, 64f, 64f), GameObject.Find("BalloonGenericDanger").guiTexture.texture);
			GUI.Label(new Rect(80f, 120f, 320f, 140f), "Right after this advice may follow any kind of danger. Be prepared !");
		}
		if (RigidController.tutTimeBonus == 1)
		{
			GUI.DrawTexture(new Rect(176f, 58f, 128f, 92f), (Texture)Resources.Load("tutime"));
			GUI.Label(new Rect(80f, 150f, 320f, 140f), "This clocks give you 1 or 5 seconds !");
		}
		if (GUI.Button(new Rect(130f, 220f, 220f, 44f), "OK, LET'S ROLL!", this.hudscript.blueStyle))
		{
			if (RigidController.tutStarted == 1)
			{
				RigidController.tutStarted = checked(RigidController.tutStarted + 1);
			}
			if (RigidController.tutHud == 1)
			{
				RigidController.tutHud = checked(RigidController.tutHud + 1);
			}
			if (RigidController.tutCheck == 1)
			{
				RigidController.tutCheck = checked(RigidController.tutCheck + 1);
			}
			if (RigidController.tutCurve == 1)
			{
				RigidController.tutCurve = checked(RigidController.tutCurve + 1);
			}
			if (RigidController.tutHole == 1)
			{
				RigidController.tutHole = checked(RigidController.tutHole + 1);
			}
			if (RigidController.tutSlope == 1)
			{
				RigidController.tutSlope = checked(RigidController.tutSlope + 1);
			}
			if (RigidController.tutDanger == 1)
			{
				RigidController.tutDanger = checked(RigidController.tutDanger + 1);
			}
			if (RigidController.tutHole == 1)
			{
				RigidController.tutDanger = checked(RigidController.tutDanger + 1);
			}
			if (RigidController.tutTimeBonus == 1)
			{
				RigidController.tutTimeBonus = checked(RigidController.tutTimeBonus + 1);
			}
			this.ispaused = false;
			this.ispausedtutorial = false;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 1f / ((float)this.constantFixedTime) * Time.timeScale;
		}
	}

	/// <summary>
	/// Shows one line of track info, chosen by how many seconds of countdown remain. It shows the
	/// track name from 27 s up. Below that, a challenge shows its sender and then the time to beat,
	/// a logged-in player sees rank, record and world record, and others see the target and local
	/// best. The tutorial shows two fixed lines.
	/// </summary>
	public void levelNameWin(int windowID)
	{
		string timeKey = null;
		string localBest = null;
		// The local best is read only for non-tutorial worlds when not logged in. An empty saved
		// string is shown as "not set yet".
		if (GameController.ActualWorld < 5 && !GameController.OFLoggedIn)
		{
			timeKey = GameController.WorldStrings[RuntimeServices.NormalizeArrayIndex(GameController.WorldStrings, GameController.ActualWorld)] + GameController.ActualLevel + "_time";
			localBest = PlayerPrefs.GetString(timeKey);
			if (localBest == string.Empty)
			{
				localBest = "not set yet";
			}
		}
		if (this.animtimer >= checked(27 * this.constantFixedTime))
		{
			Rect screenRect = new Rect(0f, 15f * this.o_script.multiph, 360f * this.o_script.multipw, 40f * this.o_script.multiph);
			GUI.Label(screenRect, GameController.WorldStrings[RuntimeServices.NormalizeArrayIndex(GameController.WorldStrings, GameController.ActualWorld)] + " - " + this.trackname_gui);
		}
		string rankSuffix = null;
		if (GameController.ActualWorld < 5)
		{
			if (GameController.ChallengeActive)
			{
				if (this.animtimer >= 22 * this.constantFixedTime && this.animtimer < 27 * this.constantFixedTime)
				{
					GUI.Label(new Rect(0f, 15f * this.o_script.multiph, 360f * this.o_script.multipw, 40f * this.o_script.multiph), PlayerPrefs.GetString("IncomingChallengeUser") + " challenged you");
				}
				if (this.animtimer >= 8 * this.constantFixedTime && this.animtimer < 22 * this.constantFixedTime)
				{
					GUI.Label(new Rect(0f * this.o_script.multipw, 15f * this.o_script.multiph, 360f * this.o_script.multipw, 40f * this.o_script.multiph), "Time to beat:" + PlayerPrefs.GetString("IncomingChallengeTime"));
				}
			}
			else if (GameController.OFLoggedIn)
			{
				if (GameController.PlayerRank > 0)
				{
					rankSuffix = null;
					// The ordinal comes from the last digit, except that endings 11 to 13 take
					// "th". So 1 gives st, 12 gives th, 23 gives rd, 111 gives th and 101 gives
					// st.
					string rankText = GameController.PlayerRank.ToString();
					string lastDigitText = rankText.Substring(checked(rankText.Length - 1), 1);
					int lastDigit = int.Parse(lastDigitText);
					if (rankText.Length > 1)
					{
						string lastTwoDigits = rankText.Substring(checked(rankText.Length - 2), 2);
						if (int.Parse(lastTwoDigits) < 11 || int.Parse(lastTwoDigits) > 13)
						{
							switch (lastDigit)
							{
								case 1:
									rankSuffix = "st";
									break;
								case 2:
									rankSuffix = "nd";
									break;
								case 3:
									rankSuffix = "rd";
									break;
								default:
									rankSuffix = "th";
									break;
							}
						}
						else
						{
							rankSuffix = "th";
						}
					}
					else
					{
						switch (lastDigit)
						{
							case 1:
								rankSuffix = "st";
								break;
							case 2:
								rankSuffix = "nd";
								break;
							case 3:
								rankSuffix = "rd";
								break;
							default:
								rankSuffix = "th";
								break;
						}
					}
				}
				if (this.animtimer >= 22 * this.constantFixedTime && this.animtimer < 27 * this.constantFixedTime)
				{
					GUI.Label(new Rect(0f, 15f * this.o_script.multiph, 360f * this.o_script.multipw, 40f * this.o_script.multiph), "Your Rank: " + GameController.PlayerRank + rankSuffix);
				}
				if (this.animtimer >= 16 * this.constantFixedTime && this.animtimer < 22 * this.constantFixedTime)
				{
					GUI.Label(new Rect(0f * this.o_script.multipw, 15f * this.o_script.multiph, 360f * this.o_script.multipw, 40f * this.o_script.multiph), "Your Record: " + GameController.PlayerScore);
				}
				if (this.animtimer >= 8 * this.constantFixedTime && this.animtimer < 16 * this.constantFixedTime)
				{
					GUI.Label(new Rect(0f * this.o_script.multipw, 15f * this.o_script.multiph, 360f * this.o_script.multipw, 40f * this.o_script.multiph), "World Record: " + GameController.firstOnActualTrackScore);
				}
			}
			else
			{
				if (this.animtimer >= 22 * this.constantFixedTime && this.animtimer < 27 * this.constantFixedTime)
				{
					GUI.Label(new Rect(0f, 15f * this.o_script.multiph, 360f * this.o_script.multipw, 40f * this.o_script.multiph), "Target Time: " + this.tracktarget_gui);
				}
				if (this.animtimer >= 8 * this.constantFixedTime && this.animtimer < 22 * this.constantFixedTime)
				{
					GUI.Label(new Rect(0f, 15f * this.o_script.multiph, 360f * this.o_script.multipw, 40f * this.o_script.multiph), "Local Best: " + localBest);
				}
			}
		}
		else
		{
			if (this.animtimer >= 16 * this.constantFixedTime && this.animtimer < 22 * this.constantFixedTime)
			{
				GUI.Label(new Rect(0f, 15f * this.o_script.multiph, 360f * this.o_script.multipw, 40f * this.o_script.multiph), "Time to learn !");
			}
			if (this.animtimer >= 8 * this.constantFixedTime && this.animtimer < 16 * this.constantFixedTime)
			{
				GUI.Label(new Rect(0f, 15f * this.o_script.multiph, 360f * this.o_script.multipw, 40f * this.o_script.multiph), "Get Ready !" + this.tracktarget_gui);
			}
		}
	}

	public void Main()
	{
	}

	/// <summary>
	/// Clamped steering shared statically. Update writes it, the dizzy phases reshape it, and
	/// grounded steps turn it into horizontal gravity.
	/// </summary>
	public static Vector3 dir;

	/// <summary>
	/// Name of the intro camera clip for the current level. Start builds it, and the countdown and
	/// GUI checks test whether it is playing.
	/// </summary>
	public static string animationString;

	/// <summary>
	/// Used as the rigidbody's maximum angular velocity.
	/// </summary>
	private float maxSpeed;

	/// <summary>
	/// Divided by 100 with integer division to give the jump's vertical velocity.
	/// </summary>
	private int jumpSpeed;

	private int constantFixedTime;

	private GameObject MainCam;

	public ParticleEmitter zParticleEmitter;

	private GameObject blobShadow;

	private GameObject sciaEmitter;

	private GameObject aspawn;

	/// <summary>
	/// Live touch count for this step. Two or more during stand-by skips the intro.
	/// </summary>
	private int fingerCount;

	/// <summary>
	/// Steps since the level ended. It stays untouched until LevelCompleted sets it, and is parked
	/// at 251 at the end of the sequence.
	/// </summary>
	private int levelEndCounter;

	private ThirdPersonStatus thirdPersonS;

	/// <summary>
	/// Airborne steps since the last landing. More than 10 calls KillHealth.
	/// </summary>
	private int inAirCounter;

	private float contactOldY;

	/// <summary>
	/// Airborne steps, reset to 0 on landing, which gives the short grace window for late jumps.
	/// </summary>
	private int groundedTime;

	/// <summary>
	/// Number of current collisions, kept at 0 or above.
	/// </summary>
	private int state;

	/// <summary>
	/// Margin by which the run beat the target, in packed time units.
	/// </summary>
	private int subScore;

	/// <summary>
	/// Steps since the last jump, capped at 5 while counting up.
	/// </summary>
	private int jumpLimit;

	private bool ispaused;

	private bool ispausedtutorial;

	private bool isLoading_gone;

	/// <summary>
	/// Set only when an incoming challenge triggers a reload. It sends OnGUI to the loading branch
	/// instead of the end screens.
	/// </summary>
	private bool hasLoadStarted;

	private float lastZ;

	private float lastX;

	/// <summary>
	/// True once the ball has been still on the ground; it drives the idle effect until input
	/// clears it.
	/// </summary>
	private bool fAsleep;

	private int fAsleep_timer;

	private bool input_received;

	private bool isLoading;

	private bool neverDiedSession;

	private float LowPassKernelWidthInSeconds;

	private float AccelerometerUpdateInterval;

	private float LowPassFilterFactor;

	private Vector3 lowPassValue;

	private Vector3 IphoneAcc;

	private Vector3 IphoneDeltaAcc;

	private float BallMass;

	/// <summary>
	/// Scale from steering (±0.225) to horizontal gravity, set from GameController.Sensib.
	/// </summary>
	private float multiplierForce;

	/// <summary>
	/// Rate for the steering lerp in Update; 0 turns smoothing off.
	/// </summary>
	private float smooth;

	private GameObject PS;

	private GameObject DrunkB;

	private GameObject DrunkB2;

	/// <summary>
	/// One physic material per ball type, indexed by GameController.PhysMat.
	/// </summary>
	private PhysicMaterial[] PM;

	private string[] stringhe;

	private Texture2D OFchallengeimage;

	private GameObject playermetal;

	private GameObject playerblue;

	private GameObject playerobj;

	private GameObject GUILoading;

	private GameObject ENDTIME;

	private GameObject GUIReady;

	private GameObject GUIGo;

	private GameObject GUIFps;

	private GameObject GUIBolla;

	private GameObject GUIhlevel;

	private GameObject GUIGamemenu;

	private GameObject GUIEndlevelOK;

	private GameObject GUIEndlevelBAD;

	private GameObject GUISpeedGauge;

	private GameObject GUIFlashButton;

	private GameObject SKIPINFO;

	private GameObject SpaceSkybox;

	/// <summary>
	/// Intro countdown in fixed steps. OnGUI and levelNameWin read it in multiples of 50.
	/// </summary>
	private int animtimer;

	private GUITimer timescript;

	private GameObject timerobj;

	private GameObject mphobj;

	private GUImph mphscript;

	private GUIHUD hudscript;

	private GameObject hudobj;

	private GameObject HUDbottom;

	private GameController o_script;

	/// <summary>
	/// Current phase, compared against waitingForLoad, activeStandBy and activeForPlaying.
	/// </summary>
	private int playerstate;

	private int waitingForLoad;

	private int activeStandBy;

	private int activeForPlaying;

	private string trackname_gui;

	private string tracktarget_gui;

	private SpecialFollow CameraMono;

	private Rect windowRectTutorial;

	/// <summary>
	/// Skip hint fade level, 0 to 50. skipfadew records whether it is currently falling.
	/// </summary>
	private int skipfadec;

	private int skipfadew;

	private int ipadbutoff;

	private int ipadbutxoff;

	/// <summary>
	/// Extra vertical shift used only on the fourth-gen layout (10); 0 elsewhere.
	/// </summary>
	private int gen4Off;

	private TrailRenderer TR;

	private Material trailmat;

	private Material trailmat2;

	private GameObject DirLight;

	/// <summary>
	/// Light intensity from Start, restored when the ball wakes from idle dimming.
	/// </summary>
	private float oldDirIntensity;
}
