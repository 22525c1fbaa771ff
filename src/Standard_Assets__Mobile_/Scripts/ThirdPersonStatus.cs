/*
 * Tracks the player's health in a static counter. On death, it puts the player and much of the
 * level back at the current respawn point. Damage, fall ticks and pickups change health. Running
 * out leads to Die, either through SendMessage or through FalloutDeath. Die moves the player and
 * camera to Respawn.currentRespawn and restarts the GUI timer only at the initial respawn. It also
 * re-freezes released SlavinaObjects, resets danger triggers, sirens and lifts, respawns the ring,
 * shows the player's visible parts again and clears RigidController flags.
 */
using System;
using UnityEngine;

[Serializable]
public class ThirdPersonStatus : MonoBehaviour
{
	/// <summary>
	/// Cap for AddHealth, and the value restored by AddLife, RestoreHealth and the start of Die. It
	/// is 12, or 13 in world 4.
	/// </summary>
	private int maxHealth;
	
	private int TimeBonus;
	
	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads. Start
	/// resets it only in world 4.
	/// </summary>
	public static int health = 12;
	
	GameObject PSf;
	
	public AudioClip struckSound;
	
	public AudioClip deathSound;
	
	public AudioClip deathCrashSound;
	
	public AudioClip drunkSound;
	
	public AudioClip mainSound;
	
	public AudioClip jumpSound;
	
	public AudioClip boostSound;
	
	public AudioClip boostStart;
	
	public AudioClip levelCompleteSound;
	
	public AudioClip levelUncompleteSound;
	
	private GUITimer theGUItimer;
	
	/// <summary>
	/// Lowered by FoundItem and returned by GetRemainingItems.
	/// </summary>
	private int remainingItems;
	
	private RigidController thepc;
	
	private GameController o_scriptc;
	
	public ThirdPersonStatus()
	{
		maxHealth = 12;
		TimeBonus = 0;
	}

	public void Start()
	{
		thepc = (RigidController)transform.GetComponent(typeof(RigidController));
		o_scriptc = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		if (!o_scriptc)
		{
			Debug.Log("No link to Game Status");
		}
		// World 4 raises the cap to 13 while health starts at 12, so healing can go one above the
		// usual full value.
		if (GameController.ActualWorld == 4)
		{
			maxHealth = 13;
			health = 12;
		}
	}

	public int GetRemainingItems()
	{
		return remainingItems;
	}

	public void ApplyDamage(int damage)
	{
		if (struckSound)
		{
			audio.PlayOneShot(struckSound);
		}
		// At zero or below, Die is sent to every component on this object, which includes this
		// class's own Die.
		health -= damage;
		if (health <= 0)
		{
			SendMessage("Die");
		}
	}

	public void AddLife(int powerUp)
	{
		health = maxHealth;
	}

	public void AddBonus(int powerUp)
	{
		TimeBonus += powerUp;
	}

	public void AddHealth(int powerUp)
	{
		health += powerUp;
		if (health > maxHealth)
		{
			health = maxHealth;
		}
	}

	public void KillHealth()
	{
		// Each call takes one point. The sound plays at 6, the sbriciolaFall prefab spawns at 3
		// and at 2, and death comes only below 0, so 13 calls are needed from 12.
		health--;
		if (health == 6 && deathSound)
		{
			thepc.zParticleEmitter.audio.PlayOneShot(deathSound);
		}
		if (health == 2 || health == 3)
		{
			PSf = (GameObject)Instantiate(Resources.Load("sbriciolaFall"), transform.position, transform.rotation);
		}
		if (health < 0)
		{
			FalloutDeath();
		}
	}

	public void RestoreHealth()
	{
		health = maxHealth;
	}

	public void GiveTime(int amount)
	{
		theGUItimer = (GUITimer)GameObject.Find("GUItime").GetComponent(typeof(GUITimer));
		// startTime moves forward by amount only when playTime already exceeds amount. For
		// example, playTime 30 and amount 10 raise startTime by 10.
		if (GUITimer.playTime > amount * 1f)
		{
			GUITimer.startTime += amount * 1f;
		}
	}

	public void FoundItem(int numFound)
	{
		remainingItems -= numFound;
	}

	public void FalloutDeath()
	{
		Die();
	}

	public void Die()
	{
		// Health is set to maxHealth here and to 12 again below, so in world 4 it ends at 12.
		health = maxHealth;
		Vector3 respawnPos = Respawn.currentRespawn.transform.position;
		// Only a death at the level's initial respawn restarts the timer and its fade-in.
		if (Respawn.currentRespawn == Respawn.currentRespawn.initialRespawn)
		{
			theGUItimer = (GUITimer)GameObject.Find("GUItime").GetComponent(typeof(GUITimer));
			GUITimer.startTime = Time.time;
			GUITimer.fadeIn = true;
		}
		// Velocities are cleared and the body is made kinematic while it is moved, so no momentum
		// carries through the teleport.
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.isKinematic = true;
		transform.position = respawnPos + Vector3.up;
		// The camera is placed 2.5 units above the respawn point, and the player one unit above
		// it.
		GameObject.Find("Main Camera").transform.position = respawnPos + Vector3.up * 2.5f;
		rigidbody.isKinematic = false;
		UnityEngine.Object[] dangers = FindObjectsOfType(typeof(DangerTrigger));
		int i = 0;
		while (i < dangers.Length)
		{
			DangerTrigger danger = (DangerTrigger)dangers[i];
			danger.elapsedTime = 500;
			i++;
		}
		UnityEngine.Object[] slavinas = FindObjectsOfType(typeof(SlavinaObject));
		i = 0;
		while (i < slavinas.Length)
		{
			SlavinaObject slavina = (SlavinaObject)slavinas[i];
			// Only released props are reset: they are frozen, placed one unit above their recorded
			// respawnPos and silenced.
			if (!slavina.rigidbody.isKinematic)
			{
				slavina.rigidbody.velocity = Vector3.zero;
				slavina.rigidbody.angularVelocity = Vector3.zero;
				slavina.rigidbody.isKinematic = true;
				slavina.transform.position = slavina.respawnPos + Vector3.up;
				slavina.audio.Stop();
			}
			i++;
		}
		UnityEngine.Object[] sirenas = FindObjectsOfType(typeof(SirenaRotator));
		i = 0;
		while (i < sirenas.Length)
		{
			SirenaRotator sirena = (SirenaRotator)sirenas[i];
			// Uses the same 0.33 offset over thePula as SirenaRotator.Update, and the siren is
			// re-enabled.
			float newX = sirena.thePula.position.x;
			Vector3 pos = sirena.transform.position;
			pos.x = newX;
			sirena.transform.position = pos;
			float newY = sirena.thePula.position.y + .33f;
			pos = sirena.transform.position;
			pos.y = newY;
			sirena.transform.position = pos;
			float newZ = sirena.thePula.position.z;
			pos = sirena.transform.position;
			pos.z = newZ;
			sirena.transform.position = pos;
			sirena.enabled = true;
			i++;
		}
		UnityEngine.Object[] zxLifts = FindObjectsOfType(typeof(LiftMoverZXtrigger));
		i = 0;
		while (i < zxLifts.Length)
		{
			LiftMoverZXtrigger zxLift = (LiftMoverZXtrigger)zxLifts[i];
			zxLift.transform.position = zxLift.startingpos;
			i++;
		}
		UnityEngine.Object[] lifts = FindObjectsOfType(typeof(LiftMoverTrigger));
		i = 0;
		while (i < lifts.Length)
		{
			LiftMoverTrigger lift = (LiftMoverTrigger)lifts[i];
			lift.transform.position = lift.startingpos;
			i++;
		}
		SingleRing ringstatus = null;
		// The current respawn object must carry a SingleRing component for SpawnRing to be called.
		ringstatus = (SingleRing)Respawn.currentRespawn.GetComponent(typeof(SingleRing));
		ringstatus.SpawnRing();
		// PhysMat 0 and 4 show the Grey_color and blue_glow renderers. Any other value shows
		// playerobj.
		if (GameController.PhysMat != 0 && GameController.PhysMat != 4)
		{
			GameObject.Find("playerobj").renderer.enabled = true;
		}
		else
		{
			GameObject.Find("Grey_color").renderer.enabled = true;
			GameObject.Find("blue_glow").renderer.enabled = true;
		}
		RigidController.jump = false;
		// Reset to the respawned height so the next airborne check starts from here.
		RigidController.inAirOldY = transform.position.y;
		RigidController.AboutToDie = 0;
		RigidController.isDrunk = 501;
		health = 12;
		// In world 5, each tutorial flag equal to 1 goes back to 0. Other values are kept.
		if (GameController.ActualWorld == 5)
		{
			if (RigidController.tutStarted == 1)
			{
				RigidController.tutStarted = 0;
			}
			if (RigidController.tutHud == 1)
			{
				RigidController.tutHud = 0;
			}
			if (RigidController.tutCheck == 1)
			{
				RigidController.tutCheck = 0;
			}
			if (RigidController.tutCurve == 1)
			{
				RigidController.tutCurve = 0;
			}
			if (RigidController.tutHole == 1)
			{
				RigidController.tutHole = 0;
			}
			if (RigidController.tutSlope == 1)
			{
				RigidController.tutSlope = 0;
			}
			if (RigidController.tutDanger == 1)
			{
				RigidController.tutDanger = 0;
			}
			if (RigidController.tutTimeBonus == 1)
			{
				RigidController.tutTimeBonus = 0;
			}
		}
		System.GC.Collect();
	}

	public void Main()
	{
	}
}
