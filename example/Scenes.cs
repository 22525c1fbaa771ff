// The objects each scene of the game holds, built by code because the scene files are not written: the names are the
// ones the scripts look up, and each object gets the components its users reach.
using System;
using System.IO;
using UnityEngine;

namespace MadOBall3D.Example
{
	public static partial class Scenes
	{
		public static GameObject Make(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			foreach (Type type in components)
			{
				go.AddComponent(type);
			}
			return go;
		}

		public static GameObject Make(string name, Vector3 position, params Type[] components)
		{
			GameObject go = Make(name, components);
			go.transform.position = position;
			return go;
		}

		public static GameObject Child(GameObject parent, string name, params Type[] components)
		{
			GameObject go = Make(name, components);
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			return go;
		}

		public static AudioClip Clip(string name)
		{
			return new AudioClip { name = name };
		}

		public static void Build(string scene)
		{
			if (!GameObject.Find("GameControllerObj"))
			{
				Make("GameControllerObj", typeof(GameController));
			}
			switch (scene)
			{
				case "logoscreen":
					Make("Main Camera", typeof(Camera), typeof(LogoScreen)).tag = "MainCamera";
					Make("Logo", typeof(LogoScreen2));
					break;
				case "mainscreen":
					Make("Main Camera", typeof(Camera)).tag = "MainCamera";
					Make("IntroLight", new Vector3(0f, 10f, 100f), typeof(Light), typeof(IntroScreenLightMover));
					break;
				case "DummyMenu":
					BuildMenu();
					break;
				case "ChooseBall":
					BuildChooseBall();
					break;
				case "DummyScene":
				case "DummyTutorial":
					BuildLevel(scene == "DummyTutorial");
					BuildEntities(scene == "DummyTutorial");
					break;
				default:
					Console.WriteLine("scene " + scene + " is not built by this host");
					break;
			}
		}

		static partial void BuildMenu();

		static partial void BuildChooseBall();

		static partial void BuildLevel(bool tutorial);

		static partial void BuildEntities(bool tutorial);

		// Commands a scene adds to the host (the level's trigger and collision events); false when none knows it.
		public static bool Command(string[] words, float[] numbers, TextWriter output)
		{
			bool known = false;
			LevelCommands(words, numbers, output, ref known);
			EntityCommands(words, numbers, output, ref known);
			return known;
		}

		static partial void LevelCommands(string[] words, float[] numbers, TextWriter output, ref bool known);

		static partial void EntityCommands(string[] words, float[] numbers, TextWriter output, ref bool known);
	}
}
