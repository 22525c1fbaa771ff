// The main menu (DummyMenu) and the ball choice (ChooseBall): the objects MainMenuGUI and BallChooser find at Start, with
// the components they reach, and the menu's skins (the 19 custom styles MainMenuGUI indexes, named for the screen print).
using UnityEngine;

namespace MadOBall3D.Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// The order here is the index order of the skin's custom styles, so moving a name changes
		/// which style a script gets at a given index.
		/// </summary>
		static readonly string[] menuStyles =
		{
			"ButtonRed", "ButtonBlue", "ButtonGreen", "ButtonYellow", "whiteText", "blackText", "redText", "greenText", "OFchallenge",
			"greenOF", "microOF", "microtext", "scorestext", "redSmall", "hotArea", "winLogin", "labelSpecial", "descText", "shopLabel"
		};

		/// <summary>
		/// Each call builds a fresh skin with one empty style per name at the same index, so
		/// customStyles[4] is whiteText and customStyles[18] is shopLabel.
		/// </summary>
		static GUISkin MenuSkin(string name)
		{
			GUISkin skin = new GUISkin { name = name, customStyles = new GUIStyle[menuStyles.Length] };
			for (int i = 0; i < menuStyles.Length; i++)
			{
				skin.customStyles[i] = new GUIStyle { name = menuStyles[i] };
			}
			return skin;
		}

		/// <summary>
		/// Reuses the object's AudioSource when it has one and adds one otherwise, so a second call
		/// on the same object only swaps the clip.
		/// </summary>
		static AudioSource MenuSound(GameObject go, string clip)
		{
			AudioSource source = (AudioSource)(go.audio ?? go.AddComponent(typeof(AudioSource)));
			source.clip = Clip(clip);
			return source;
		}

		// The ball on the menu: the marble with its two coloured shells and its trail pivot.
		static GameObject MenuBall()
		{
			GameObject ball = Make("Player_tweak", new Vector3(3f, 2f, 0f), typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer));
			Child(ball, "Grey_color", typeof(MeshRenderer));
			Child(ball, "blue_glow", typeof(MeshRenderer));
			Child(ball, "Pivot_scia", typeof(MeshRenderer));
			return ball;
		}

		static partial void BuildMenu()
		{
			Make("Main Camera", typeof(Camera), typeof(AudioSource)).tag = "MainCamera";
			Make("menu2", typeof(MeshRenderer));
			Make("menu2b", typeof(MeshRenderer));
			Make("menu3", typeof(MeshRenderer));
			Make("smile");
			// The menu ball rolls on a floor: `hit floor` / `part floor` deliver its collisions (LevelScene.cs).
			LevelPlayer = MenuBall();
			// With LevelPlayer pointing at the menu ball, place and push act on it as they do on
			// the ball of a level.
			LevelPlayer.AddComponent(typeof(playermenu));
			// The floor sits at x 3 under the ball, which starts 2 units up, and its BoxCollider
			// keeps the default size.
			Make("floor", new Vector3(3f, 0f, 0f), typeof(BoxCollider));
			GameObject depot = Make("Hdepot", typeof(MeshRenderer));
			Child(depot, "Hfuel", typeof(MeshRenderer));
			MenuSound(Make("shopBase", typeof(MeshRenderer)), "refill");
			MenuSound(Make("Directional light", typeof(Light)), "click");
			Make("PointLight", typeof(Light));
			Make("LevelChoicePanel", new Vector3(20f, 0f, 0f), typeof(MeshRenderer));
			MenuSound(Make("GUIbolla", typeof(GUITexture), typeof(levelXZ_GUI_menu)), "calibrate");
			Make("GUIradar", typeof(GUITexture));
			Make("GUIdownloading", typeof(GUITexture));
			Make("GUIrankloading", typeof(GUITexture));
			Make("GUIhlevel", typeof(MeshRenderer));
			MenuSound(Make("GUIhboost", typeof(GUITexture)), "bip");
			// These renderers and GUI textures start hidden. Each name must already exist by this
			// point, because the found object's component is used without a check.
			foreach (string hidden in new[] { "Hdepot", "Hfuel", "shopBase", "GUIhlevel" })
			{
				GameObject.Find(hidden).renderer.enabled = false;
			}
			foreach (string hidden in new[] { "GUIbolla", "GUIradar", "GUIhboost" })
			{
				GameObject.Find(hidden).guiTexture.enabled = false;
			}
			GameObject gui = Make("MainMenuGUI");
			AudioSource music = MenuSound(gui, "menu_loop");
			music.loop = true;
			// MainMenuGUI is added only after every object it looks up exists, and its fields are
			// filled right after it is added.
			MainMenuGUI menu = (MainMenuGUI)gui.AddComponent(typeof(MainMenuGUI));
			menu.audioMenuLoop = music.clip;
			menu.gSkin = MenuSkin("MenuSkin");
			menu.iPadgSkin = MenuSkin("MenuSkin_iPad");
			// There is one material per world, indexed as worldNames, so i = 5 gives
			// LevelChoice_Tutorial and LevelChoice_Tutorial_iPad.
			menu.LCM = new Material[6];
			menu.LCMiPad = new Material[6];
			for (int i = 0; i < 6; i++)
			{
				menu.LCM[i] = new Material { name = "LevelChoice_" + worldNames[i] };
				menu.LCMiPad[i] = new Material { name = "LevelChoice_" + worldNames[i] + "_iPad" };
			}
		}

		static partial void BuildChooseBall()
		{
			Make("Main Camera", typeof(Camera), typeof(AudioSource)).tag = "MainCamera";
			Make("smile");
			Make("menu2", typeof(MeshRenderer));
			// Both the MenuBall result and Player_single start at (3, 2, 0). The MenuBall result
			// is not kept, and LevelPlayer is not set in this scene.
			MenuBall();
			Make("Player_single", new Vector3(3f, 2f, 0f), typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer));
			GameObject plate = Make("aPlate", new Vector3(0f, -1f, 0f));
			Child(plate, "aCylinder", typeof(MeshRenderer));
			Child(plate, "rounded", typeof(MeshRenderer));
			foreach (string ball in new[] { "ballMarble1", "ballMarble2", "blueMarble1", "blueMarble2", "ballPin", "ballGolf", "ballTennis" })
			{
				// Each of the seven balls on the plate gets a material that carries its own name.
				Child(plate, ball, typeof(MeshRenderer)).renderer.sharedMaterial.name = ball;
			}
			GameObject chooser = Make("BallChooser");
			MenuSound(chooser, "choose_loop").loop = true;
			BallChooser balls = (BallChooser)chooser.AddComponent(typeof(BallChooser));
			// The chooser gets its own newly built skins, not the menu's instances.
			balls.gSkin = MenuSkin("MenuSkin");
			balls.iPadgSkin = MenuSkin("MenuSkin_iPad");
		}
	}
}
