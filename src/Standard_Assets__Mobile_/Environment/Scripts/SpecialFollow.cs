/*
 * Drives a mostly top-down camera that follows the object named "Player", and carries a level HUD
 * object that it spawns as its child. Awake finds the GameControllerObj, may start music, resets
 * the static offsets and instantiates the HUD. Start then chooses the HUD placement, field of
 * view, the GUIFcheckpoint depth and the height multiplier for the device class. LateUpdate eases
 * the height, raising it with the target's spin, and places the camera over the target on X and Z,
 * optionally offset by input. It then aims the camera at the target. distanza, altezza,
 * heightDamping and hlevelgui are public statics, so other code can read or change them.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[Serializable]
public class SpecialFollow : MonoBehaviour
{
	/// <summary>
	/// Set in Start to the transform of the object named "Player".
	/// </summary>
	private Transform target;
	
	private float rotationDamping;
	
	private float rotationX;
	
	private float rotationY;
	
	private float angolo;
	
	private float tmin;
	
	private float tmax;
	
	public static float distanza = 0f;
	
	public static float altezza = 3f;
	
	public static float heightDamping = 1f;
	
	/// <summary>
	/// Turns the target's spin into extra camera height. Start overwrites this default for each
	/// device class.
	/// </summary>
	private float himult;
	
	public static GameObject hlevelgui;
	
	/// <summary>
	/// Copied from GameController in Start. When nonzero, LateUpdate offsets the camera by input.
	/// </summary>
	private int cameraTilt;
	
	private float camSensi;
	
	private RigidController RigCtrl;
	
	private GameController o_script;
	
	public SpecialFollow()
	{
		rotationDamping = 3f;
		rotationX = 0f;
		rotationY = 0f;
		angolo = 0f;
		tmin = 0f;
		tmax = 0f;
		himult = .675f;
	}

	public void Awake()
	{
		o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		// Music starts only when MusicLevel is above zero and the device is none of the four
		// listed generations.
		if (GameController.MusicLevel > 0 && iPhoneSettings.generation != iPhoneGeneration.iPodTouch1Gen && iPhoneSettings.generation != iPhoneGeneration.iPodTouch2Gen && iPhoneSettings.generation != iPhoneGeneration.iPhone3G && iPhoneSettings.generation != iPhoneGeneration.iPhone)
		{
			audio.volume = GameController.MusicLevel;
			audio.Play();
		}
		// These are statics and outlive the scene, so each Awake puts them back to their
		// level-start values.
		distanza = 0;
		altezza = 3.5f;
		// The HUD is loaded from Resources by name and parented to the camera so it moves with it.
		// Start sets its local position afterwards.
		hlevelgui = (GameObject)Instantiate(Resources.Load("hlevelgui"));
		hlevelgui.transform.parent = transform;
		hlevelgui.transform.localEulerAngles = new Vector3(90, 180, 0);
	}

	public void Start()
	{
		GameObject player = GameObject.Find("Player");
		target = player.transform;
		RigCtrl = (RigidController)player.GetComponent(typeof(RigidController));
		// Branches are tried in order: iPad, fourth generation, then the iPhone player by
		// generation, then other platforms. World 2 level 6 gets the same 45-degree setup as the
		// four listed generations.
		if (GameController.oniPad)
		{
			hlevelgui.transform.localPosition = new Vector3(.87f * -1, .668f * -1, .95f);
			gameObject.camera.fieldOfView = 75;
			float z = 1f;
			// Only the local Z of GUIFcheckpoint changes; its X and Y are kept.
			Vector3 checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
			checkpointPos.z = z;
			GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
			himult = .05f;
		}
		else if (GameController.fourthGen)
		{
			hlevelgui.transform.localPosition = new Vector3(.8075f * -1, .545f * -1, 1.05f);
			gameObject.camera.fieldOfView = 60;
			float z = .633f;
			Vector3 checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
			checkpointPos.z = z;
			GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
			himult = .06f;
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (iPhoneSettings.generation == iPhoneGeneration.iPhone || iPhoneSettings.generation == iPhoneGeneration.iPhone3G || iPhoneSettings.generation == iPhoneGeneration.iPodTouch1Gen || iPhoneSettings.generation == iPhoneGeneration.iPodTouch2Gen)
			{
				hlevelgui.transform.localPosition = new Vector3(.64f * -1, .43f * -1, 1.2f);
				gameObject.camera.fieldOfView = 45;
				float z = .7f;
				Vector3 checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
				checkpointPos.z = z;
				GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
				himult = .0675f;
			}
			else if (GameController.ActualWorld == 2 && GameController.ActualLevel == 6)
			{
				hlevelgui.transform.localPosition = new Vector3(.64f * -1, .43f * -1, 1.2f);
				gameObject.camera.fieldOfView = 45;
				float z = .7f;
				Vector3 checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
				checkpointPos.z = z;
				GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
				himult = .0675f;
			}
			else
			{
				hlevelgui.transform.localPosition = new Vector3(.65f * -1, .435f * -1, .875f);
				gameObject.camera.fieldOfView = 60;
				float z = .633f;
				Vector3 checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
				checkpointPos.z = z;
				GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
				himult = .06f;
			}
		}
		else if (GameController.ActualWorld == 2 && GameController.ActualLevel == 6)
		{
			hlevelgui.transform.localPosition = new Vector3(.64f * -1, .43f * -1, 1.2f);
			gameObject.camera.fieldOfView = 45;
			float z = .7f;
			Vector3 checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
			checkpointPos.z = z;
			GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
			himult = .0675f;
		}
		else
		{
			hlevelgui.transform.localPosition = new Vector3(.65f * -1, .435f * -1, .875f);
			gameObject.camera.fieldOfView = 60;
			himult = .06f;
			float z = .633f;
			Vector3 checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
			checkpointPos.z = z;
			GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
		}
		// Volume is set here even when Awake did not start playback.
		audio.volume = GameController.MusicLevel;
		camSensi = GameController.CamSensib;
		cameraTilt = GameController.CameraTiltBolInt;
	}

	public void LateUpdate()
	{
		// The camera is left alone while its animation named by RigidController.animationString
		// plays, so that motion is not overwritten.
		if (transform.animation.IsPlaying(RigidController.animationString))
		{
			return;
		}
		if (!target)
		{
			return;
		}
		// Example: target y 2, altezza 3.5, angular velocity x 4 and z -2, himult 0.06 gives 2 +
		// 3.5 + 6 × 0.06 = 5.86.
		float wantedHeight = target.position.y + altezza + (Mathf.Abs(target.rigidbody.angularVelocity.x) + Mathf.Abs(target.rigidbody.angularVelocity.z)) * himult;
		float currentHeight = transform.position.y;
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Vector3 camPos = transform.position;
		camPos.y = currentHeight;
		transform.position = camPos;
		Vector3 rim = Vector3.zero;
		// Off the iPhone player, the mouse axes, inverted and scaled by camSensi, form the offset.
		// On the iPhone player, RigidController.dir x and z are used instead.
		if (Application.platform != RuntimePlatform.IPhonePlayer)
		{
			rim.y = rim.y + Input.GetAxis("Mouse Y") * -1 * camSensi;
			rim.x = rim.x + Input.GetAxis("Mouse X") * -1 * camSensi;
		}
		else
		{
			rim.x = RigidController.dir.x * camSensi;
			rim.y = RigidController.dir.z * camSensi;
		}
		float posx = target.position.x;
		if (cameraTilt != 0)
		{
			// With tilt on, X and Z move a fixedDeltaTime fraction from the target toward the
			// target minus rim. For example, rim.x 2 with fixedDeltaTime 0.02 puts X at target X
			// minus 0.04.
			posx = Mathf.Lerp(target.position.x, target.position.x - rim.x, Time.fixedDeltaTime);
			float posz = Mathf.Lerp(target.position.z, target.position.z - rim.y, Time.fixedDeltaTime);
			camPos = transform.position;
			camPos.x = posx;
			transform.position = camPos;
			camPos = transform.position;
			camPos.z = posz;
			transform.position = camPos;
		}
		else
		{
			// Without tilt, the camera sits directly over the target on X and Z.
			float newX = target.position.x;
			camPos = transform.position;
			camPos.x = newX;
			transform.position = camPos;
			float newZ = target.position.z;
			camPos = transform.position;
			camPos.z = newZ;
			transform.position = camPos;
		}
		// A nonzero distanza shifts X from posx, which is the target's X or the tilted X, and uses
		// left as the up hint for LookAt. Otherwise forward is the up hint.
		if (distanza != 0)
		{
			float newX = posx + distanza;
			camPos = transform.position;
			camPos.x = newX;
			transform.position = camPos;
			transform.LookAt(target, Vector3.left);
		}
		else
		{
			transform.LookAt(target, Vector3.forward);
		}
	}

	public void Main()
	{
	}
}
