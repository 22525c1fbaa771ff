// The props, movers, triggers and camera scripts of a level, placed in the level scene (after the player, camera, HUD
// and spawn point of LevelScene.cs) away from the spawn point, each with what its code reaches; and the host commands
// for the editor's gizmos and for the renderer's visibility messages.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace MadOBall3D.Example
{
	public static partial class Scenes
	{
		// The layer of the floor the droppable pin's raycast looks for.
		const int DropFloorLayer = 9;

		/// <summary>
		/// Reuses the object's AudioSource or adds one, sets its clip by name, and returns the
		/// object so calls can chain.
		/// </summary>
		static GameObject EntitySound(GameObject go, string clip)
		{
			(go.audio ?? go.AddComponent<AudioSource>()).clip = Clip(clip);
			return go;
		}

		static partial void BuildEntities(bool tutorial)
		{
			// LevelPlayer and spawnPoint1START come from BuildLevel, so this must run after it has
			// built them.
			GameObject player = LevelPlayer;
			Respawn start = GameObject.Find("spawnPoint1START").GetComponent<Respawn>();

			// pickups (the 1-second bonus turns with a trail)
			foreach (int amount in new[] { 1, 5 })
			{
				// Amount 1 is placed at x 41 and amount 5 at x 45, side by side at z 40.
				Pickup bonus = Make("timebonus" + amount, new Vector3(40f + amount, 0.5f, 40f), typeof(MeshRenderer), typeof(Pickup)).GetComponent<Pickup>();
				bonus.amount = amount;
				bonus.sound = Clip("timebonus");
			}
			// The trail is added by name to the 1-second bonus made just above.
			GameObject.Find("timebonus1").AddComponent<TomTrail>().material = new Material { name = "trailMaterial" };
			Pickup health = Make("healthPickup", new Vector3(48f, 0.5f, 40f), typeof(MeshRenderer), typeof(Pickup)).GetComponent<Pickup>();
			health.pickupType = PickupType.Health;
			health.amount = 3;

			// checkpoints, their ring
			for (int n = 2; n <= 3; n++)
			{
				// Checkpoints 2 and 3 stand at z 60 and z 70. Each is a trigger that points back
				// to the start spawn as its initial respawn.
				GameObject check = EntitySound(Make("checkpoint" + n, new Vector3(40f, 0f, 40f + 10f * n), typeof(BoxCollider), typeof(ParticleEmitter), typeof(SingleRing), typeof(Respawn)), "checkpointLoop");
				check.collider.isTrigger = true;
				// The particle emitter starts switched off.
				check.particleEmitter.emit = false;
				Child(check, "spawnCheckVisual", typeof(MeshRenderer));
				Respawn respawn = check.GetComponent<Respawn>();
				respawn.initialRespawn = start;
				respawn.SFXRespawnActivate = Clip("checkpointActivate");
				respawn.SFXVolume = 1f;
			}

			// dangers (the level's FalloutDeath zone lies under the track)
			foreach (DangerType type in Enum.GetValues(typeof(DangerType)))
			{
				// One trigger per DangerType value, spaced 2 apart in x by the value's integer:
				// value 3 sits at x 56.
				EntitySound(Make("danger" + type, new Vector3(50f + 2f * (int)type, 0f, 40f), typeof(DangerTrigger)), "dangerBeep").GetComponent<DangerTrigger>().dangerType = type;
			}

			// speed pad, whoo area
			EntitySound(Make("speedpad", new Vector3(60f, 0f, 40f), typeof(MeshRenderer), typeof(Speedpad)), "speedpad").transform.eulerAngles = new Vector3(0f, 90f, 0f);
			EntitySound(Make("whooArea", new Vector3(62f, 0f, 40f), typeof(WhooArea)), "whoo");

			// avalanche
			GameObject boulder = EntitySound(Make("boulder", new Vector3(70f, 10f, 40f), typeof(SlavinaObject)), "avalancheRoll");
			// The boulder starts 10 units above its trigger, and the trigger holds its transform.
			boulder.GetComponent<SlavinaObject>().impactSound = Clip("boulderImpact");
			boulder.GetComponent<SlavinaObject>().alternateSound = Clip("boulderCrash");
			EntitySound(Make("avalancheTrigger", new Vector3(70f, 0f, 40f), typeof(SlavinaTrigger)), "avalancheAlarm").GetComponent<SlavinaTrigger>().SlavinaObj = boulder.transform;

			// UFO
			GameObject ufo = EntitySound(Make("ufo", new Vector3(75f, 5f, 40f), typeof(SphereCollider), typeof(TrigUfo)), "ufoHum");
			// The UFO trigger holds the hovering UFO's transform.
			Make("ufoTrigger", new Vector3(75f, 0f, 40f), typeof(UfoTrigger)).GetComponent<UfoTrigger>().UfoObj = ufo.transform;

			// teleport
			GameObject teleport = EntitySound(Make("teleport", new Vector3(80f, 0f, 40f), typeof(BoxCollider), typeof(Teleport)), "teleport");
			// The teleport's collider is a trigger. Its destination is an empty object 40 units
			// further along z and 2 units up.
			teleport.collider.isTrigger = true;
			teleport.GetComponent<Teleport>().destination = Make("teleportDestination", new Vector3(80f, 2f, 80f)).transform;

			// rotating grips
			Make("carousel", new Vector3(85f, 0f, 40f), typeof(BoxCollider), typeof(Carousel));
			GameObject mill = Make("millRotor", new Vector3(88f, 0f, 40f), typeof(BoxCollider), typeof(MillRotor));
			// The mill rotor carries a particle emitter as a child.
			Child(mill, "millParticles", typeof(ParticleEmitter));
			Make("grip", new Vector3(91f, 0f, 40f), typeof(BoxCollider), typeof(effects));
			Make("wheel", new Vector3(94f, 0f, 40f), typeof(BoxCollider), typeof(wheelRotator));

			// lifts
			LiftMover lift = EntitySound(Make("lift", new Vector3(100f, 0f, 40f), typeof(LiftMover)), "liftMotor").GetComponent<LiftMover>();
			// The lift's upper limit is 0.5, while the triggered lift below goes up to 3.
			lift.ylimitmax = 0.5f;
			lift.ClangSfx = Clip("clang");
			GameObject liftTrigger = EntitySound(Make("liftTrigger", new Vector3(103f, 0f, 40f), typeof(BoxCollider), typeof(LiftMoverTrigger)), "liftMotor");
			liftTrigger.collider.isTrigger = true;
			liftTrigger.GetComponent<LiftMoverTrigger>().ylimitmax = 3f;
			liftTrigger.GetComponent<LiftMoverTrigger>().ClangSfx = Clip("clang");
			LiftMoverZX liftZX = Make("liftZX", new Vector3(106f, 0f, 40f), typeof(BoxCollider), typeof(LiftMoverZX)).GetComponent<LiftMoverZX>();
			// The ZX lift moves between 105 and 106.2; the metro below gets the wider range of 105
			// to 115.
			liftZX.limitmin = 105f;
			liftZX.limitmax = 106.2f;
			LiftMoverZXtrigger metro = Make("metro", new Vector3(110f, 0f, 40f), typeof(BoxCollider), typeof(LiftMoverZXtrigger)).GetComponent<LiftMoverZXtrigger>();
			metro.limitmin = 105f;
			metro.limitmax = 115f;
			// The bumper sits 1.5 ahead of the metro and 0.5 up, and has its own sound.
			EntitySound(Child(metro.gameObject, "metroBumper", typeof(BoxCollider), typeof(metroSponda)), "metroBump").transform.localPosition = new Vector3(0f, 0.5f, 1.5f);

			// movers and lights, near their upper limits
			Make("cloud", new Vector3(23f, 30f, 60f), typeof(CloudMover));
			Make("objectMover", new Vector3(11f, 5f, 60f), typeof(ObjectMover));
			Make("objectMover2", new Vector3(60f, 5f, 23f), typeof(ObjectMover2));
			Make("lightMover", new Vector3(31f, 10f, 60f), typeof(Light), typeof(LightMover));
			Make("screenLight", new Vector3(24f, 10f, 60f), typeof(Light), typeof(ScreenLightMover));
			// The fire light is given a range of 24.
			Make("fireLight", new Vector3(40f, 2f, 60f), typeof(Light), typeof(LightFire)).light.range = 24f;

			// rotators
			Make("rotator", new Vector3(45f, 1f, 60f), typeof(ObjectRotator));
			Make("rotatorSlow", new Vector3(48f, 1f, 60f), typeof(ObjectRotatorSlow));

			// droppable pin and the floor its raycast meets (it falls from where the code that drops it bounces it)
			GameObject pin = EntitySound(Make("pin", new Vector3(120f, 3f, 40f), typeof(Pincollision), typeof(Rigidbody), typeof(DroppableMover)), "pinHit");
			// The pin is kinematic. Its mask 1 << 9 (512) lets its raycast meet only layer 9, the
			// layer of pinFloor.
			pin.rigidbody.isKinematic = true;
			pin.GetComponent<Pincollision>().sound = Clip("pinHit");
			pin.GetComponent<DroppableMover>().collisionMask = 1 << DropFloorLayer;
			// Bounce runs once while the scene is built.
			pin.GetComponent<DroppableMover>().Bounce(Vector3.zero);
			// The floor's centre at y -0.5 with height 1 puts its top at y 0, below the pin at y
			// 3.
			GameObject dropFloor = Make("pinFloor", new Vector3(120f, -0.5f, 40f), typeof(BoxCollider));
			dropFloor.layer = DropFloorLayer;
			dropFloor.GetComponent<BoxCollider>().size = new Vector3(6f, 1f, 6f);

			// police and siren (on its free pula beside the car), hammer, traffic
			Make("police", new Vector3(130f, 0.5f, 40f), typeof(PoliceObject));
			GameObject pula = Make("pula", new Vector3(132f, 0.5f, 40f), typeof(BoxCollider), typeof(Rigidbody));
			// The siren holds the separate free body "pula" placed beside the police car.
			Make("siren", new Vector3(130f, 5f, 40f), typeof(SirenaRotator)).GetComponent<SirenaRotator>().thePula = pula.transform;
			// The hammer's Rigidbody mass is set to 100.
			Make("hammer", new Vector3(135f, 1f, 40f), typeof(Rigidbody), typeof(Hammerover)).rigidbody.mass = 100f;
			Make("traffic", new Vector3(140f, 0f, 40f), typeof(trafficManager));
			GameObject trafficAnim = Make("trafficAnim", new Vector3(150f, 0f, 40f), typeof(Animation), typeof(trafficAnimMan));
			// The traffic animation plays a 10-second clip named "Take 001".
			trafficAnim.animation.clip = new AnimationClip { name = "Take 001", length = 10f };

			// cameras and followers
			Make("millCameraZone", new Vector3(88f, 0f, 45f), typeof(MillCameraTrigger)).GetComponent<BoxCollider>().size = new Vector3(10f, 4f, 10f);
			// The smooth camera follows the ball; the ball light below gets the same transform.
			Make("smoothCamera", new Vector3(0f, 10f, -10f), typeof(SmoothFollow)).GetComponent<SmoothFollow>().target = player.transform;
			Make("ballLight", typeof(Light), typeof(lightFollow)).GetComponent<lightFollow>().theBall = player.transform;

			// UV animations
			Make("birds", typeof(MeshRenderer), typeof(drunkbirds));
			// These four UV-animated objects stand in a row 2 apart at x 40 to 46, z 70.
			Make("textAnim", new Vector3(40f, 3f, 70f), typeof(MeshRenderer), typeof(TextAnim));
			Make("textureAnim", new Vector3(42f, 3f, 70f), typeof(MeshRenderer), typeof(Texture_animation));
			Make("levelChoice", new Vector3(44f, 3f, 70f), typeof(MeshRenderer), typeof(LevelChoice));
			Make("boostBar", new Vector3(46f, 3f, 70f), typeof(MeshRenderer), typeof(boostani));

			// a spawn point's icon
			Make("spawnPoint", new Vector3(40f, 0f, 30f), typeof(SpawnPoint));
		}

		/// <summary>
		/// Sets known only for its own words, so other words pass on to the remaining handlers or
		/// to the unknown-command message.
		/// </summary>
		static partial void EntityCommands(string[] words, float[] numbers, TextWriter output, ref bool known)
		{
			switch (words[0])
			{
				case "gizmos":
					// The icon list is emptied first, so only icons collected by this OnDrawGizmos
					// pass are printed.
					Gizmos.icons.Clear();
					PlayerLoop.Send(null, "OnDrawGizmos");
					foreach (string icon in Gizmos.icons)
					{
						output.WriteLine("  gizmo " + icon);
					}
					known = true;
					break;
				case "visible":
				case "hidden":
					// The name is every word after the command joined by spaces, so "visible Main
					// Camera" finds "Main Camera".
					GameObject go = GameObject.Find(string.Join(" ", words.Skip(1)));
					if (go)
					{
						// Sends the message the renderer would send when the object enters or
						// leaves the view.
						PlayerLoop.Send(go, words[0] == "visible" ? "OnBecameVisible" : "OnBecameInvisible");
					}
					else
					{
						// An unknown name is reported and nothing is sent.
						output.WriteLine("no object named " + string.Join(" ", words.Skip(1)));
					}
					known = true;
					break;
			}
		}
	}
}
