/*
 * Spawns four cars from the CarBlue resource around this object and loops them along one axis: z
 * when trafficDirection is "z", otherwise x. Awake fills the per-car arrays (bounds, speed,
 * heading) and places each car. FixedUpdate then reads and updates the same arrays every physics
 * step. Each car travels to its far bound, jumps back to its start bound, and on each jump gets a
 * new random speed and maybe a new texture offset. All positions are offsets from this object, so
 * moving it moves the whole loop.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
[AddComponentMenu("Traffic Manager")]
public class trafficManager : MonoBehaviour
{
	private float click = 0f;
	private float oldtime;
	private float thetime;
	/// <summary>
	/// Eight slots are allocated per array, but only indices 0 to 3 are filled and updated, so
	/// changing the car count means changing both loop bounds.
	/// </summary>
	private GameObject[] acar = new GameObject[8];
	private int[] ldirection = new int[8];
	private float[] speedstep = new float[8];
	private float[] xlimitmin = new float[8];
	private float[] xlimitmax = new float[8];
	private float basespeed = 5f;
	/// <summary>
	/// Base bounds along the traffic axis; each car's own bounds are widened from these by a random
	/// amount.
	/// </summary>
	public int themin = 0;
	public int thexmax = 27;
	public string trafficDirection = "z";
	private Quaternion target;

	public void Awake()
	{
		for (int i = 0; i < 4; i++)
		{
			acar[i] = (GameObject) Instantiate(Resources.Load("CarBlue"));
			// Random.value is in 0 to 1, so each car's min lands up to 0.5 below themin and its
			// max up to 0.5 above thexmax, staggering turnaround points; with the defaults, max
			// falls between 27 and 27.5.
			xlimitmin[i] = themin - Random.value * 0.5f;
			xlimitmax[i] = thexmax + Random.value * 0.5f;
			// Start speeds are 5, 7, 9 and 11 units per second for cars 0 to 3 until their first
			// wrap.
			speedstep[i] = basespeed + i*2;
			Vector3 pos;
			if (trafficDirection == "z")
			{
				// Cars 0 and 1 start at their min bound with heading 0 (increasing coordinate);
				// cars 2 and 3 start at their max bound with heading 1 (decreasing).
				if (i < 2)
				{
					target = Quaternion.Euler(0, 90f, 0);
					acar[i].transform.rotation = target;
					ldirection[i] = 0;
					pos = acar[i].transform.position;
					pos.z = transform.position.z + xlimitmin[i];
					acar[i].transform.position = pos;
					pos = acar[i].transform.position;
					// Lane offset across the road: -1.8 + i*1.2 gives -1.8, -0.6, 0.6 and 1.8 for
					// cars 0 to 3, so each car has its own lane.
					pos.x = transform.position.x - 1.8f + i * 1.2f;
					acar[i].transform.position = pos;
				}
				else
				{
					target = Quaternion.Euler(0, 270f, 0);
					acar[i].transform.rotation = target;
					ldirection[i] = 1;
					pos = acar[i].transform.position;
					pos.z = transform.position.z + xlimitmax[i];
					acar[i].transform.position = pos;
					pos = acar[i].transform.position;
					pos.x = transform.position.x - 1.8f + i * 1.2f;
					acar[i].transform.position = pos;
				}
			}
			else
			{
				if (i < 2)
				{
					target = Quaternion.Euler(0, 180f, 0);
					acar[i].transform.rotation = target;
					ldirection[i] = 0;
					pos = acar[i].transform.position;
					pos.x = transform.position.x + xlimitmin[i];
					acar[i].transform.position = pos;
					pos = acar[i].transform.position;
					pos.z = transform.position.z - 1.8f + i * 1.2f;
					acar[i].transform.position = pos;
				}
				else
				{
					target = Quaternion.Euler(0, 0, 0);
					acar[i].transform.rotation = target;
					ldirection[i] = 1;
					pos = acar[i].transform.position;
					pos.x = transform.position.x + xlimitmax[i];
					acar[i].transform.position = pos;
					pos = acar[i].transform.position;
					pos.z = transform.position.z - 1.8f + i * 1.2f;
					acar[i].transform.position = pos;
				}
			}
			pos = acar[i].transform.position;
			pos.y = transform.position.y + 0.25f;
			acar[i].transform.position = pos;
		}
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so speedstep is in units per
	/// second of simulated time.
	/// </summary>
	public void FixedUpdate()
	{
		int textureIndex = default(int);
		Vector2 offset1 = new Vector2(0, 0);
		// Four texture offsets in half-unit steps along u and v; the one picked on a wrap is
		// written to the car's _MainTex along with scale 1.
		Vector2 offset2 = new Vector2(1f/2, 1f/2);
		Vector2 offset3 = new Vector2(1f/2, 0);
		Vector2 offset4 = new Vector2(0, 1f/2);
		Vector2 textureScale = new Vector2(1, 1);
		for (int i = 0; i < 4; i++)
		{
			Vector3 pos;
			// Heading 1 decreases the coordinate until it passes the min bound; heading 0
			// increases it until it passes the max bound. The branches below repeat this for the z
			// and x axes.
			if (ldirection[i] != 0)
			{
				if (trafficDirection == "z")
				{
					if (acar[i].transform.position.z > transform.position.z + xlimitmin[i])
					{
						pos = acar[i].transform.position;
						pos.z = acar[i].transform.position.z - speedstep[i] * Time.deltaTime;
						acar[i].transform.position = pos;
					}
					else
					{
						// Wrap: once the car crosses its min bound, it is placed straight back at
						// its max bound and starts the pass again.
						pos = acar[i].transform.position;
						pos.z = transform.position.z + xlimitmax[i];
						acar[i].transform.position = pos;
						// New speed is 5 plus up to 8, so 5 to 13 units per second; the i*2
						// stagger from Awake is not kept here.
						speedstep[i] = basespeed + Random.value * 8;
						// Scaling Random.value by 5 and truncating gives 0 to 4 almost always; 0,
						// or any value outside 1 to 4, falls to default and leaves the car's
						// current texture offset unchanged.
						textureIndex = (int) (Random.value * 5);
						switch (textureIndex)
						{
						case 1:
							acar[i].renderer.material.SetTextureOffset ("_MainTex", offset1);
							acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
							break;
						case 2:
							acar[i].renderer.material.SetTextureOffset ("_MainTex", offset2);
							acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
							break;
						case 3:
							acar[i].renderer.material.SetTextureOffset ("_MainTex", offset3);
							acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
							break;
						case 4:
							acar[i].renderer.material.SetTextureOffset ("_MainTex", offset4);
							acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
							break;
						default:
							break;
						}
					}
				}
				else
				{
					if (acar[i].transform.position.x > transform.position.x + xlimitmin[i])
					{
						pos = acar[i].transform.position;
						pos.x = acar[i].transform.position.x - speedstep[i] * Time.deltaTime;
						acar[i].transform.position = pos;
					}
					else
					{
						pos = acar[i].transform.position;
						pos.x = transform.position.x + xlimitmax[i];
						acar[i].transform.position = pos;
						speedstep[i] = basespeed + Random.value * 8;
						textureIndex = (int) (Random.value * 5);
						switch (textureIndex)
						{
						case 1:
							acar[i].renderer.material.SetTextureOffset ("_MainTex", offset1);
							acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
							break;
						case 2:
							acar[i].renderer.material.SetTextureOffset ("_MainTex", offset2);
							acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
							break;
						case 3:
							acar[i].renderer.material.SetTextureOffset ("_MainTex", offset3);
							acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
							break;
						case 4:
							acar[i].renderer.material.SetTextureOffset ("_MainTex", offset4);
							acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
							break;
						default:
							break;
						}
					}
				}
			}
			else if (trafficDirection == "z")
			{
				if (acar[i].transform.position.z < transform.position.z + xlimitmax[i])
				{
					pos = acar[i].transform.position;
					pos.z = acar[i].transform.position.z + speedstep[i] * Time.deltaTime;
					acar[i].transform.position = pos;
				}
				else
				{
					pos = acar[i].transform.position;
					pos.z = transform.position.z + xlimitmin[i];
					acar[i].transform.position = pos;
					speedstep[i] = basespeed + Random.value * 8;
					textureIndex = (int) (Random.value * 5);
					switch (textureIndex)
					{
					case 1:
						acar[i].renderer.material.SetTextureOffset ("_MainTex", offset1);
						acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
						break;
					case 2:
						acar[i].renderer.material.SetTextureOffset ("_MainTex", offset2);
						acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
						break;
					case 3:
						acar[i].renderer.material.SetTextureOffset ("_MainTex", offset3);
						acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
						break;
					case 4:
						acar[i].renderer.material.SetTextureOffset ("_MainTex", offset4);
						acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
						break;
					default:
						break;
					}
				}
			}
			else if (acar[i].transform.position.x < transform.position.x + xlimitmax[i])
			{
				pos = acar[i].transform.position;
				pos.x = acar[i].transform.position.x + speedstep[i] * Time.deltaTime;
				acar[i].transform.position = pos;
			}
			else
			{
				pos = acar[i].transform.position;
				pos.x = transform.position.x + xlimitmin[i];
				acar[i].transform.position = pos;
				// On this branch, the new speed keeps the per-car i*2 term, so car 1, for example,
				// gets 7 to 15 units per second.
				speedstep[i] = basespeed + i*2 + Random.value * 8;
				textureIndex = (int) (Random.value * 5);
				switch (textureIndex)
				{
				case 1:
					acar[i].renderer.material.SetTextureOffset ("_MainTex", offset1);
					acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
					break;
				case 2:
					acar[i].renderer.material.SetTextureOffset ("_MainTex", offset2);
					acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
					break;
				case 3:
					acar[i].renderer.material.SetTextureOffset ("_MainTex", offset3);
					acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
					break;
				case 4:
					acar[i].renderer.material.SetTextureOffset ("_MainTex", offset4);
					acar[i].renderer.material.SetTextureScale ("_MainTex", textureScale);
					break;
				default:
					break;
				}
			}
		}
	}

	public void Main()
	{
	}
}
