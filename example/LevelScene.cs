// The level scene (DummyScene / DummyTutorial): the ball, the camera with its intro animation, the light, the HUD and
// the objects the level scripts look up by name, plus the host's physics events (the engine is not rebuilt: triggers and
// collisions are delivered by typed commands). The track itself is a floor, a start, an end and a fallout zone; the
// level props (pickups, checkpoints, lifts ...) are built by BuildEntities (LevelEntities.cs) right after.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace MadOBall3D.Example
{
	public static partial class Scenes
	{
		// The ball of the current level (the "Player" object), for the entity builder and the event commands.
		internal static GameObject LevelPlayer;

		// The objects the ball touches now (after hit, until part).
		static readonly HashSet<GameObject> touching = new HashSet<GameObject>();

		// The world names as GameController.Start writes them (it runs after the scene is built, so they are not set yet
		// when the level is started directly).
		static readonly string[] worldNames = { "South", "West", "North", "East", "OuterSpace", "Tutorial" };

		static GameObject Hud(string name, params Type[] components)
		{
			GameObject go = Make(name, components);
			if (go.guiTexture)
			{
				go.guiTexture.enabled = false;
				go.guiTexture.texture = new Texture2D(64, 64) { name = name };
			}
			if (go.guiText)
			{
				go.guiText.enabled = false;
			}
			return go;
		}

		static GUISkin LevelSkin(string name)
		{
			GUISkin skin = new GUISkin { name = name };
			skin.customStyles = new[] { "RedButton", "GreenOF", "GreenBig", "GreyButton", "WindowTutorial", "WhiteText", "BlueText", "BlueButton" }
				.Select(style => new GUIStyle { name = style }).ToArray();
			return skin;
		}

		static partial void BuildLevel(bool tutorial)
		{
			if (tutorial)
			{
				// Every way into DummyTutorial (the menu's TUTORIAL, RESTART in world 5) comes with world 5, level 1; a
				// direct start of the scene gets the same.
				GameController.ActualWorld = 5;
				GameController.ActualLevel = 1;
			}
			int world = GameController.ActualWorld, level = GameController.ActualLevel;
			touching.Clear();
			Vector3 start = new Vector3(0f, 0.5f, 0f);

			GameObject spawn = Make("spawnPoint1START", start, typeof(AudioSource), typeof(Respawn), typeof(SingleRing));
			spawn.GetComponent<Respawn>().initialRespawn = spawn.GetComponent<Respawn>();
			Make("floor", new Vector3(0f, -0.5f, 100f), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(40f, 1f, 240f);
			GameObject end = Make("EndLevel", new Vector3(0f, 1f, 200f), typeof(BoxCollider), typeof(EndLevelObject));
			end.collider.isTrigger = true;
			Make("FalloutDeath", new Vector3(0f, -40f, 100f), typeof(FalloutDeath)).GetComponent<BoxCollider>().size = new Vector3(1000f, 1f, 1000f);

			// The ball: physics body, collider, rolling sound, controller and status, with its model parts and trail.
			LevelPlayer = Make("Player", start + Vector3.up, typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource), typeof(RigidController), typeof(ThirdPersonStatus));
			ThirdPersonStatus status = LevelPlayer.GetComponent<ThirdPersonStatus>();
			status.struckSound = Clip("struck");
			status.deathSound = Clip("death");
			status.deathCrashSound = Clip("deathCrash");
			status.drunkSound = Clip("drunk");
			status.mainSound = LevelPlayer.audio.clip = Clip("rolling");
			status.jumpSound = Clip("jump");
			status.boostSound = Clip("boost");
			status.boostStart = Clip("boostStart");
			status.levelCompleteSound = Clip("levelComplete");
			status.levelUncompleteSound = Clip("levelUncomplete");
			LevelPlayer.audio.loop = true;
			GameObject model = Child(LevelPlayer, "Ball");
			Child(model, "Grey_color", typeof(MeshRenderer));
			Child(model, "blue_glow", typeof(MeshRenderer));
			Child(LevelPlayer, "Pivot_scia", typeof(TrailRenderer));

			// The camera: the intro fly-over clip named as RigidController.Start names it, long enough for the level-name
			// window (animation frames 1450 to 400), READY (150) and GO (50); the music plays from its audio source.
			string clipName = world == 5 && level == 1 ? "MainCam_Start_Tutorial"
				: "MainCam_Start_" + worldNames[world] + (level < 10 ? "_Level0" : "_Level") + level;
			GameObject cam = Make("Main Camera", start + Vector3.up * 2.5f, typeof(Camera), typeof(AudioSource), typeof(Animation), typeof(SpecialFollow));
			cam.tag = "MainCamera";
			cam.audio.clip = Clip("music");
			cam.audio.loop = true;
			cam.animation.clip = new AnimationClip { name = clipName, length = 30f };
			GameObject checkpointGui = Child(cam, "GUIFcheckpoint", typeof(MeshRenderer), typeof(checkpoint_animation));
			checkpointGui.renderer.enabled = false;

			Make("Directional light", new Vector3(0f, 20f, 0f), typeof(Light)).light.intensity = 0.5f;
			Make("aSkybox", typeof(MeshRenderer));
			Make("BlobShadow", typeof(MeshRenderer), typeof(shadowFollow));
			GameObject zzz = Make("zZz_pe", typeof(ParticleEmitter), typeof(AudioSource));
			zzz.particleEmitter.emit = false;
			zzz.audio.clip = Clip("snore");

			// The HUD, hidden until GO (RigidController turns each part on).
			Hud("ENDtime", typeof(GUIText), typeof(GUIEndtime));
			Hud("GUIready", typeof(GUITexture), typeof(AudioSource)).audio.clip = Clip("ready");
			Hud("GUIgo", typeof(GUITexture), typeof(AudioSource)).audio.clip = Clip("go");
			Hud("GUIfps", typeof(GUIText), typeof(FPS));
			Hud("GUIloading", typeof(GUITexture));
			Hud("GUIgamemenu", typeof(GUITexture));
			Hud("GUIendBAD", typeof(GUITexture));
			Hud("GUIendOK", typeof(GUITexture));
			Hud("GUIskipinfo", typeof(GUITexture));
			Hud("GUIbolla", typeof(GUITexture), typeof(levelXZGUI));
			Hud("GUIHUDbottom", typeof(GUITexture));
			Hud("GUItime", typeof(GUIText), typeof(GUITimer)).GetComponent<GUITimer>().enabled = false;
			Hud("GUImph", typeof(GUIText), typeof(GUImph)).GetComponent<GUImph>().enabled = false;
			Hud("GUImphg", typeof(GUITexture));
			Hud("GUIflashbut", typeof(GUITexture));
			GameObject hud = Hud("GUIHUD", typeof(GUITexture), typeof(GUIHUD), typeof(AudioSource));
			hud.audio.clip = Clip("calibrate");
			GUIHUD hudScript = hud.GetComponent<GUIHUD>();
			hudScript.enabled = false;
			hudScript.gSkin = LevelSkin("LevelSkin");
			hudScript.iPadgSkin = LevelSkin("LevelSkin_iPad");
			foreach (string name in new[] { "BalloonHoleDanger", "BalloonSlopeDanger", "BalloonCurveDanger", "BalloonGenericDanger", "GUItimebonus_1", "GUItimebonus_5" })
			{
				Hud(name, typeof(GUITexture));
			}
			GameObject score = Hud("GUIscore", typeof(GUIText), typeof(scoreGUI));
			score.GetComponent<scoreGUI>().theplayerobj = LevelPlayer.transform;
			GUITimer timer = GameObject.Find("GUItime").GetComponent<GUITimer>();
			GUImph mph = GameObject.Find("GUImph").GetComponent<GUImph>();
			GUIEndtime endTime = GameObject.Find("ENDtime").GetComponent<GUIEndtime>();
			timer.iPadfont = mph.iPadfont = endTime.iPadfont = new Font { name = "iPadfont" };
			timer.iPadfontmat = new Material { name = "iPadfontmat" };
			mph.iPadfontmat = new Material { name = "iPadfontmat" };
			endTime.iPadfontmat = new Material { name = "iPadfontmat" };

			if (tutorial)
			{
				// One lesson trigger of each type along the track.
				for (int type = 0; type <= 8; type++)
				{
					GameObject lesson = Make("TutorialTrigger" + type, new Vector3(0f, 1f, 10f + type * 20f), typeof(AudioSource), typeof(TutorialTrigger));
					lesson.GetComponent<TutorialTrigger>().typeoftrigger = type;
					lesson.audio.clip = Clip("lesson");
				}
			}
		}

		static GameObject Named(string name)
		{
			return GameObject.Find(name) ?? PlayerLoop.Objects.FirstOrDefault(go => go.name == name);
		}

		// The ball enters, stays in or leaves the trigger of an object: OnTriggerEnter / Stay / Exit on both sides.
		internal static void DeliverTrigger(GameObject other, string message)
		{
			PlayerLoop.Send(other, message, LevelPlayer.collider);
			PlayerLoop.Send(LevelPlayer, message, other.collider);
		}

		// The ball hits, stays on or parts from an object: OnCollisionEnter / Stay / Exit on both sides, the contact normal
		// pointing from the object to the ball.
		internal static void DeliverCollision(GameObject other, string message, Vector3 normal)
		{
			Collider ball = LevelPlayer.collider;
			Vector3 point = LevelPlayer.transform.position - normal * ((SphereCollider)ball).radius;
			Vector3 velocity = LevelPlayer.rigidbody.velocity;
			PlayerLoop.Send(LevelPlayer, message, new Collision
			{
				collider = other.collider,
				relativeVelocity = velocity,
				contacts = new[] { new ContactPoint { point = point, normal = normal, thisCollider = ball, otherCollider = other.collider } }
			});
			PlayerLoop.Send(other, message, new Collision
			{
				collider = ball,
				relativeVelocity = -velocity,
				contacts = new[] { new ContactPoint { point = point, normal = -normal, thisCollider = other.collider, otherCollider = ball } }
			});
		}

		// call NAME METHOD [NUMBERS]: a script method of the object called as the level's other scripts call it (by
		// SendMessage or directly: ApplyDamage, AddLife, GiveTime, SuperSpeed, Fade ...); a Vector3 takes three numbers.
		// Its result, if any, is printed.
		static void Call(string[] words, float[] numbers, TextWriter output)
		{
			GameObject target = words.Length > 2 ? Named(words[1]) : null;
			Func<Type, MethodInfo> find = t => t.GetMethods().FirstOrDefault(m => m.Name == words[2] && m.DeclaringType == t);
			Component script = target ? typeof(GameController).Assembly.GetTypes().Where(t => typeof(Component).IsAssignableFrom(t) && find(t) != null)
				.Select(t => target.GetComponent(t)).FirstOrDefault(c => c) : null;
			if (!script)
			{
				output.WriteLine(words.Length > 2 ? "no script method " + words[1] + "." + words[2] : "call NAME METHOD [NUMBERS]");
				return;
			}
			MethodInfo method = find(script.GetType());
			int next = 2;
			object[] args = method.GetParameters().Select(p => p.ParameterType == typeof(Vector3)
				? (object)new Vector3(numbers[next++], numbers[next++], numbers[next++])
				: p.ParameterType == typeof(int) ? (object)(int)numbers[next++] : numbers[next++]).ToArray();
			object result = method.Invoke(script, args);
			if (method.ReturnType != typeof(void))
			{
				output.WriteLine(words[1] + "." + words[2] + " = " + result);
			}
		}

		// The physics engine's events, delivered at once when typed (between frames, as the physics step delivers them
		// before the next Update): enter/stay/leave NAME (trigger), hit NAME [NX NY NZ] / stay NAME / part NAME
		// (collision; `hit floor` lands the ball), stay NAME N repeats the stay N times; place X Y Z puts the ball there
		// (a fall is measured from where it left the ground), push VX VY VZ sets its velocity (and the matching rolling spin).
		static partial void LevelCommands(string[] words, float[] numbers, TextWriter output, ref bool known)
		{
			switch (words[0])
			{
				case "enter":
				case "stay":
				case "leave":
				case "hit":
				case "part":
				case "place":
				case "push":
					known = true;
					break;
				case "call":
					known = true;
					Call(words, numbers, output);
					return;
				default:
					return;
			}
			if (!LevelPlayer)
			{
				output.WriteLine("no ball in this scene");
				return;
			}
			if (words[0] == "place")
			{
				LevelPlayer.transform.position = new Vector3(numbers[0], numbers[1], numbers[2]);
				return;
			}
			if (words[0] == "push")
			{
				Vector3 velocity = new Vector3(numbers[0], numbers[1], numbers[2]);
				LevelPlayer.rigidbody.velocity = velocity;
				LevelPlayer.rigidbody.angularVelocity = Vector3.Cross(Vector3.up, velocity) / ((SphereCollider)LevelPlayer.collider).radius;
				return;
			}
			// The name is what follows the command, less the trailing numbers (a normal for hit, a count for stay).
			int count = words.Length - 1;
			int trailing = words[0] == "hit" ? 3 : words[0] == "stay" ? 1 : 0;
			while (trailing > 0 && count > 1 && !float.IsNaN(numbers[count - 1]))
			{
				count--;
				trailing--;
			}
			string name = string.Join(" ", words.Skip(1).Take(count));
			GameObject other = Named(name);
			if (!other || !other.active)
			{
				output.WriteLine("no active object named " + name);
				return;
			}
			float[] extra = numbers.Skip(count).ToArray();
			bool trigger = !other.collider || other.collider.isTrigger;
			switch (words[0])
			{
				case "enter":
					DeliverTrigger(other, "OnTriggerEnter");
					break;
				case "leave":
					DeliverTrigger(other, "OnTriggerExit");
					break;
				case "stay":
					for (int i = 0; i < (extra.Length > 0 ? (int)extra[0] : 1); i++)
					{
						if (trigger)
						{
							DeliverTrigger(other, "OnTriggerStay");
						}
						else
						{
							DeliverCollision(other, "OnCollisionStay", Vector3.up);
						}
					}
					break;
				case "hit":
					if (touching.Contains(other))
					{
						DeliverCollision(other, "OnCollisionExit", Vector3.up);
					}
					touching.Add(other);
					DeliverCollision(other, "OnCollisionEnter", extra.Length == 3 ? new Vector3(extra[0], extra[1], extra[2]).normalized : Vector3.up);
					break;
				case "part":
					if (!touching.Remove(other))
					{
						output.WriteLine("the ball is not touching " + name);
						return;
					}
					DeliverCollision(other, "OnCollisionExit", Vector3.up);
					break;
			}
		}
	}
}
