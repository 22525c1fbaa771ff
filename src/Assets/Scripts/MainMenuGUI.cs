/*
 * Runs the game's main menu scene. Start picks one of three layouts (phone, fourth-generation
 * phone or tablet), swaps in the matching menu meshes, GUI styles and loading pictures, and builds
 * the shop icons. The menu is a state machine keyed by actualScreen: OnGUI draws the page for the
 * current value, and its buttons change the value and set isLoading, which Update consumes by
 * snapping the menu mesh to the matching rotation and moving the level panel. Update also turns
 * one-finger drags into offsets, with inertia, for the single scrollPosition shared by the
 * credits, leaderboard and shop scroll views. Leaderboards, login and purchases go through
 * OpenFeint calls and static GameController fields, and settings and purchase flags are kept in
 * PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Linq;

[System.Serializable]
public class MainMenuGUI : MonoBehaviour {
	public AudioClip audioMenuLoop;
	/// <summary>
	/// Skin for the small phone layout. Start copies its customStyles into the style fields by
	/// index, so the order of that array is part of the contract.
	/// </summary>
	public GUISkin gSkin;
	/// <summary>
	/// Skin for tablets and fourth-generation phones. OnGUI makes it the active skin on those
	/// devices. Its style 18 becomes shopLabelStyle on every device.
	/// </summary>
	public GUISkin iPadgSkin;
	/// <summary>
	/// Set by a button when actualScreen changes. Update consumes it on its next run to realign the
	/// meshes and the level panel, and OnGUI draws no page while it is set.
	/// </summary>
	bool isLoading = false;
	/// <summary>
	/// Set while OnGUI draws the loading picture. Update clears it at the start of every frame.
	/// </summary>
	bool isLoading_gone = false;
	/// <summary>
	/// Once a scene load has been requested, this keeps OnGUI from drawing or handling any menu
	/// page again.
	/// </summary>
	bool hasLoadStarted = false;
	int firstCounter = 0;
	/// <summary>
	/// Level panel materials for phones, indexed by GameController.ActualWorld as the world buttons
	/// set it (0 to 4).
	/// </summary>
	public Material[] LCM;
	/// <summary>
	/// Tablet counterpart of LCM, indexed the same way.
	/// </summary>
	public Material[] LCMiPad;
	/// <summary>
	/// Materials of the three menu meshes. On phones the single menuobj is reskinned by assigning
	/// one of these, while tablets toggle three separate objects instead.
	/// </summary>
	Material menumat;
	Material menu2mat;
	Material menu3mat;
	GameObject menu3obj;
	GameObject menu2obj;
	GameObject menuobj;
	/// <summary>
	/// Page codes used here: 1 world choice, 2 credits, 3 options, 4 placeholder, 5 to 9 the level
	/// pages of worlds 0 to 4 (5 South, 6 West, 7 North, 8 East, 9 Space), 14 shop.
	/// </summary>
	int actualScreen = 0;	//0 = main, 1 = ...
	/// <summary>
	/// Page shown before the latest switch. Update checks it for 5 to 9 to park the level panel
	/// when leaving a level page.
	/// </summary>
	int oldScreen = 0;		//0 = main, 1 = ...
	bool Calibrating = false;
	int calibCounter = 0;
	float averageX = 0f;
	float averageZ = 0f;
	/// <summary>
	/// Scene GameController instance. Its multipw and multiph factors scale almost every GUI
	/// rectangle in this class, and it performs accelerometer calibration.
	/// </summary>
	GameController o_script;
	GameObject sciaEmitter;
	GameObject DirLight;
	GameObject PointLight;
	float rotsmooth = 3;
	/// <summary>
	/// Degrees of menu rotation per page step. Update turns page n into n * 90, or (n - 4) * 90
	/// from page 4 on.
	/// </summary>
	float tiltAngle = 90.0f;
	/// <summary>
	/// Menu ball object. Update pushes it whenever it is fully at rest, and the BACK buttons lift
	/// it.
	/// </summary>
	GameObject plt;
	GameObject playermetal;
	GameObject playerblue;
	levelXZ_GUI_menu levelXZ_script;
	GameObject Hdepot;
	GameObject Hfuel;
	GameObject shopBase;
	/// <summary>
	/// Styles taken from the active skin by index in Start. Indices 0 to 16 are read, and 17 is
	/// skipped.
	/// </summary>
	GUIStyle redStyle;
	GUIStyle blueStyle;
	GUIStyle yellowStyle;
	GUIStyle greenStyle;
	GUIStyle OFchStyle;
	GUIStyle greenOFStyle;
	GUIStyle microOFStyle;
	GUIStyle whiteTextStyle;
	GUIStyle blackTextStyle;
	GUIStyle redTextStyle;
	GUIStyle greenTextStyle;
	GUIStyle microTextStyle;
	GUIStyle scoreTextStyle;
	GUIStyle redSmallStyle;
	GUIStyle hotAreaStyle;
	GUIStyle winLoginStyle;
	GUIStyle labelSpecialStyle;
	GUIStyle shopLabelStyle;
	GameObject GUIHLevel;
	GameObject GUIHBoost;
	GameObject LevelChoicePanel;
	GameObject GUIBolla;
	GameObject GUIRadar;
	GameObject GUIDownloading;
	GameObject GUIRankloading;
	GameObject GUILadderloading;
	GameObject MainCam;
	/// <summary>
	/// When true, WEBSITE opens a confirmation window instead of calling Application.OpenURL
	/// directly.
	/// </summary>
	bool promptActive = true;
	bool promptShow = false;
	bool promptLockActive = true;
	/// <summary>
	/// While true, the world page shows the add-on purchase window in place of its buttons.
	/// </summary>
	bool promptLockShow = false;
	bool showHelp = false;
	int showHelpIndex = 1;
	/// <summary>
	/// Counts OnGUI calls since the last button press. Buttons require it to exceed 25, 30 or 50,
	/// so the tap that just changed the page cannot also press a button on the new page. Unity
	/// calls OnGUI for several events per frame, so the count rises faster than the frame rate.
	/// </summary>
	int clickTimer = 0;
	/// <summary>
	/// Zero when idle. The SHOP button sets it to 1, and the shop page counts it up and reads the
	/// store item strings from PlayerPrefs when it reaches 100.
	/// </summary>
	int priceTimer = 0;
	/// <summary>
	/// Cycles from 0 to 200 while the shop page is drawn. Purchases are rechecked each time it
	/// equals 200, which is once every 201 calls.
	/// </summary>
	int checkPurchasesTimer = 0;
	/// <summary>
	/// Zero-based track index within the current world, 0 to 7. GameController.ActualLevel is kept
	/// at this value plus one.
	/// </summary>
	int levelchoosed = 0;
	/// <summary>
	/// True while a leaderboard page request is pending. OnGUI clears it as soon as
	/// GameController.longString no longer holds the "Downloading data..." placeholder.
	/// </summary>
	bool isScoreDownloading = false;
	/// <summary>
	/// True from the player-rank request until a rank arrives or rankTimeout expires. After that,
	/// the score page is requested.
	/// </summary>
	bool isRankDownloading = false;
	/// <summary>
	/// 0 when idle. Otherwise it counts OnGUI calls since the rank request was made, and above 500
	/// the wait is abandoned.
	/// </summary>
	int rankTimeout = 0;
	/// <summary>
	/// Ensures the news text is requested only once per scene load.
	/// </summary>
	bool hasStartedNewsDownload = false;
	WWW www;
	WWW imgWWW;
	/// <summary>
	/// UV size of one tile in the level panel atlas. The default is 8 columns by 1 row for phones,
	/// and Start changes it to 4 by 2 on larger layouts.
	/// </summary>
	Vector2 size1 = new Vector2((float) 1 / 8, (float) 1 / 1);  //col-row
	Vector2 size2 = new Vector2((float) 1 / 8, (float) 1 / 1);  //col-row
	/// <summary>
	/// Column and row of the current track in the panel atlas, computed with integer division of
	/// levelchoosed.
	/// </summary>
	float uIndex = 0;
	float vIndex = 0;
	/// <summary>
	/// Lower-left UV of the tile: x = column * width and y = 1 - height - row * height. The row is
	/// counted from the top, while UV y grows upward.
	/// </summary>
	Vector2 uvoffset = Vector2.zero;
	/// <summary>
	/// fingerDragForce is not read anywhere in this class.
	/// </summary>
	float fingerDragForce = 0;
	/// <summary>
	/// Extra pixels added throughout the layout math: 0 on phones, 22 on tablets and 20 on
	/// fourth-generation phones.
	/// </summary>
	int ipadbutoff;
	/// <summary>
	/// 12 on fourth-generation phones and 0 elsewhere. Many rectangles add fractions of it to fit
	/// that screen.
	/// </summary>
	int gen4Off;
	Texture2D red_lock_img;
	Texture2D mastered_img;
	Texture2D tregIcon;
	Texture2D wifiIcon;
	Texture2D OFplayerimage;
	Texture2D ShopPic;
	Texture2D OFachieveimage;
	Texture2D OFchallengeimage;
	Texture2D OFplayerframe;
	Texture2D OFrankimage;
	Texture2D OFfriendsimage;
	Texture2D OFfriendsimageOff;
	Texture2D OFmessagesimage;
	Texture2D OFbadgeimage;
	Texture2D newsimage;
	Texture2D OFlogo;
	Texture2D installedImg;
	/// <summary>
	/// Vertical slide of the login bar, from -49 (hidden) to 0 (shown). OnGUI moves it one pixel
	/// per call toward 0 while inOutSwitch is false, and toward -49 while it is true.
	/// </summary>
	int inLoginOff = -49;
	/// <summary>
	/// True while away from the main page, so the login bar slides out. The BACK buttons reset it
	/// to false after forcing inLoginOff to -49, so the bar slides in from below.
	/// </summary>
	bool inOutSwitch = false;
	/// <summary>
	/// Toggled by the news icon's hot area on the main page.
	/// </summary>
	bool showNews = false;
	bool showShop = false;
	bool newsDownloaded = false;
	bool capacityPrompt = false;
	/// <summary>
	/// Grows by 3 per OnGUI call while news is open, stopping once it reaches at least 100 (the
	/// last step goes from 99 to 102). The news label is sized from it, so the label expands as the
	/// panel opens. Closing the panel resets it to 0.
	/// </summary>
	int inNewsOff = 0;
	/// <summary>
	/// Downloaded news text. It stays empty, and nothing is drawn, until the request completes.
	/// </summary>
	string newzString = string.Empty;
	int mouseXdelta = 0;
	int whichpic = 0;
	bool allowSmoothing = false;	//enable input smoothing
	bool alwaysChooseBall = false;	//ask user for ball before each play
	bool lockScreenRotation = false;
			
	//Scrolling Stuff
	private int selected = -1;
	/// <summary>
	/// Release velocities of the last flick in pixels per second. Update decays them to zero after
	/// the touch ends.
	/// </summary>
	private float scrollVelocity = 0f;
	private float HscrollVelocity = 0f;
	/// <summary>
	/// One scroll offset shared by every scroll view. Touch input drives only y, and each page
	/// switch resets it to 0.
	/// </summary>
	private Vector2 scrollPosition;
	private float HscrollPositionX = 0;
	/// <summary>
	/// Time.time at the last touch release, the origin of the inertia decay.
	/// </summary>
	private float timeTouchPhaseEnded = 0f;
	private float previousDelta = 0f;
	/// <summary>
	/// Used both as the divisor that normalises elapsed time into t and as the threshold on t.
	/// Inertia therefore ends after 0.85 * 0.85, about 0.72 seconds.
	/// </summary>
	private float inertiaDuration = 0.85f;
	/// <summary>
	/// Leaderboard friends-only filter, bound to the friends toggle on level pages.
	/// </summary>
	private bool ShowFriends = false;
	/// <summary>
	/// Last filter value sent with a request. A mismatch with ShowFriends triggers a new
	/// leaderboard fetch.
	/// </summary>
	private bool oldShowFriends = false;
	/// <summary>
	/// Bool mirror of GameController.hAutoRefill (stored as 0 or 1), so GUI.Toggle can edit it.
	/// </summary>
	private bool hAutoRefill;

	//Ordinal Stuff
	private String getOrdinal;
	/// <summary>
	/// Scratch state shared by the two ordinal-suffix builders, one in OnGUI and one in LogInTab.
	/// </summary>
	private String lastChar;
	private int ordinal;
	private String OrdStr;

	/// <summary>
	/// Click sound taken from the directional light's clip. The buttons play DirLight.audio.clip
	/// directly.
	/// </summary>
	AudioClip audioClick;

	//	IAP STUFF
	Texture2D[] iapImage = new Texture2D[10];
	/// <summary>
	/// Ten shop slots, each with an icon in iapImage and a button style in iapStyle. A slot's
	/// background is replaced with the installed picture once that item is owned.
	/// </summary>
	GUIStyle[] iapStyle = new GUIStyle[10];
	/// <summary>
	/// Guards that stop the periodic purchase check from reloading the installed icon for levels or
	/// marbles more than once.
	/// </summary>
	bool levelsunlocked = false;
	bool marblesunlocked = false;
	
	/// <summary>
	/// 1 on level pages, where drags scroll only from the left half of the screen, and 3 on other
	/// pages.
	/// </summary>
	private int ScrollingMode;

	/// <summary>
	/// Runs once at scene start. It looks up scene objects by name, sets the fuel gauge and tank
	/// tint, then branches on device class to load textures and styles and reposition the meshes.
	/// It ends by building the shop icons. Each GameObject.Find here expects the named object to
	/// exist.
	/// </summary>
	public void Start () {
		PlayerPrefs.SetInt("mbGameSession", 0);
		o_script = (GameController)FindObjectOfType(typeof(GameController));
		
		MainCam = GameObject.Find("Main Camera");
		audio.volume = GameController.MusicLevel;
		// Music starts automatically only when its volume is above zero, and not on the first- or
		// second-generation iPod touch, the original iPhone or the iPhone 3G.
		if (audio.volume > 0 && iPhoneSettings.generation != iPhoneGeneration.iPodTouch1Gen && iPhoneSettings.generation != iPhoneGeneration.iPodTouch2Gen && iPhoneSettings.generation != iPhoneGeneration.iPhone3G && iPhoneSettings.generation != iPhoneGeneration.iPhone) audio.Play();
		menuobj = GameObject.Find("menu2");
		menu2obj = GameObject.Find("menu2b");
		menu3obj = GameObject.Find("menu3");
		// Cached approval state, which other code reads through GameController.
		GameController.OFApproved = OpenFeint.hasUserApprovedFeint;
		// Cleared so that OnGUI can launch a pending incoming challenge once in this scene.
		GameController.challengeLaunched = false;
		// Cleared so that the logged-in player's picture is downloaded again in this scene.
		GameController.hasStartedImgDownload = false;
		plt = GameObject.Find("Player_tweak");
		Hdepot = GameObject.Find("Hdepot");
		Hfuel = GameObject.Find("Hfuel");
		// Fuel gauge: scale y = 0.94 - (100 - level) * 0.01 and local y = -(100 - level) * 0.01,
		// where level = TotalHydrogen / 100 truncated. For example, 6000 gives level 60, scale
		// 0.54 and y -0.4. The shop page redraws the gauge with the same formula using its own
		// percentage.
		int fuelLevel = (int) (GameController.TotalHydrogen / 100f);
		float newval = 0.94f - ((100 - fuelLevel) * 0.01f);
		Vector3 vec = Hfuel.transform.localScale;
		vec.y = newval;
		Hfuel.transform.localScale = vec;
		newval = 0 - ((100 - fuelLevel) * 0.01f);
		vec = Hfuel.transform.localPosition;
		vec.y = newval;
		Hfuel.transform.localPosition = vec;
		Hfuel.transform.Rotate(0,1,0);
		shopBase = GameObject.Find("shopBase");
		GameObject logoObj = GameObject.Find("smile");
		levelXZ_script = (levelXZ_GUI_menu) GameObject.Find("GUIbolla").GetComponent(typeof(levelXZ_GUI_menu));
		DirLight = GameObject.Find("Directional light");
		// Click sound source. Buttons play this same clip through the main camera's audio.
		audioClick = DirLight.audio.clip;
		PointLight = GameObject.Find("PointLight");
		LevelChoicePanel = GameObject.Find("LevelChoicePanel");
		GUIBolla = GameObject.Find("GUIbolla");
		GUIRadar = GameObject.Find("GUIradar");
		GUIDownloading = GameObject.Find("GUIdownloading");
		GUIRankloading = GameObject.Find("GUIrankloading");
		// The spinners start hidden. OnGUI shows them while a rank or score request is pending.
		GUIDownloading.active = false;
		GUIRankloading.active = false;
		GUIHLevel = GameObject.Find("GUIhlevel");
		GUIHBoost = GameObject.Find("GUIhboost");
		// Main camera audio carries the effect sounds, so its volume follows the effects level,
		// not the music level.
		MainCam.audio.volume = GameController.SoundLevel;
		MainCam.audio.maxVolume = GameController.SoundLevel;
		// Tints the tank indicator by capacity tier: 100, 200, 500 or 1000. Any other value leaves
		// the colour unchanged. The change goes to sharedMaterial, so it alters the shared
		// material itself and every renderer using it.
		int tc = GameController.hTankCapacity;
		if (tc == 100)
		{
			GUIHLevel.renderer.sharedMaterial.color = new Color(0.31f,0.588f,0.9f);
		}
		else if (tc == 200)
		{
			GUIHLevel.renderer.sharedMaterial.color = new Color(1.0f,0.588f,0.1f);
		}
		else if (tc == 500)
		{
			GUIHLevel.renderer.sharedMaterial.color = new Color(1.0f,0.31f,0.05f);
		}
		else if (tc == 1000)
		{
			GUIHLevel.renderer.sharedMaterial.color = new Color(0.62f,0,0);
		}
		playermetal = GameObject.Find("Grey_color");
		playerblue = GameObject.Find("blue_glow");
		sciaEmitter = GameObject.Find("Pivot_scia");
		
		// Resets the inertia orientation and raises the angular velocity cap so the menu ball can
		// spin fast.
		plt.rigidbody.inertiaTensorRotation = Quaternion.identity;
		plt.rigidbody.maxAngularVelocity = 1000;
		scrollPosition.y = 0;
		
		// Keeps only the vertical part of gravity, so the menu ball falls straight down.
		vec = Physics.gravity;
		vec.x = 0;
		Physics.gravity = vec;
		vec = Physics.gravity;
		vec.z = 0;
		Physics.gravity = vec;
	
		// On the device, the screen is locked to landscape, dimming is disabled and keyboard
		// autorotation is turned off. In other players the cursor is unlocked and shown.
		if(Application.platform == RuntimePlatform.IPhonePlayer) { 
			Vector3 accel = iPhoneInput.acceleration;
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.Landscape;
			iPhoneSettings.screenCanDarken = false;
			iPhoneKeyboard.autorotateToPortrait = false;
			iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
			iPhoneKeyboard.autorotateToLandscapeRight = false;
			iPhoneKeyboard.autorotateToLandscapeLeft = false;
		} 
		else {
			Vector3 accel = new Vector3();
			Screen.lockCursor = false;
			Screen.showCursor = true;
		}
		
	// Fourth-generation phone layout. It uses tablet textures and skin styles, a 4 by 2 level
	// atlas, and tablet menu prefabs in place of the scene meshes, scaled to 480 by 318.
	if (GameController.fourthGen)
		{
			Quaternion quat;
			Rect inset;
			wifiIcon = (Texture2D) Resources.Load("wifi");
			tregIcon = (Texture2D) Resources.Load("treg");
			OFplayerimage =(Texture2D) Resources.Load("DefaultSelf_iPad");	
			OFplayerframe =(Texture2D) Resources.Load("PhotoFrame");	
			OFrankimage =(Texture2D) Resources.Load("Ranking_iPad");	
			OFachieveimage =(Texture2D) Resources.Load("Achievements_iPad");
			OFchallengeimage =(Texture2D) Resources.Load("ChallengeIcon_iPad");
			OFfriendsimage =(Texture2D) Resources.Load("Friends");
			OFfriendsimageOff =(Texture2D) Resources.Load("FriendsOff");
			OFmessagesimage =(Texture2D) Resources.Load("ButtonIM_iPad");
			newsimage =(Texture2D) Resources.Load("News_iPad");
			OFbadgeimage =(Texture2D) Resources.Load("Badge");
			OFlogo =(Texture2D) Resources.Load("OF_Logo_Small");	
			// The index order must match OnGUI's use of each field, and the phone branch reads the
			// same indices from gSkin.
			redStyle = iPadgSkin.customStyles[0];
			blueStyle = iPadgSkin.customStyles[1];
			greenStyle = iPadgSkin.customStyles[2];
			yellowStyle = iPadgSkin.customStyles[3];
			whiteTextStyle = iPadgSkin.customStyles[4];
			blackTextStyle = iPadgSkin.customStyles[5];
			redTextStyle = iPadgSkin.customStyles[6];
			greenTextStyle = iPadgSkin.customStyles[7];
			OFchStyle = iPadgSkin.customStyles[8];
			greenOFStyle = iPadgSkin.customStyles[9];
			microOFStyle = iPadgSkin.customStyles[10];
			microTextStyle = iPadgSkin.customStyles[11];
			scoreTextStyle = iPadgSkin.customStyles[12];
			redSmallStyle = iPadgSkin.customStyles[13];
			hotAreaStyle = iPadgSkin.customStyles[14];
			winLoginStyle = iPadgSkin.customStyles[15];
			labelSpecialStyle = iPadgSkin.customStyles[16];
			shopLabelStyle = iPadgSkin.customStyles[18];
			// Stretches the shop background label far beyond its rectangle, with values tuned for
			// this resolution.
			shopLabelStyle.overflow.top = 226;
			shopLabelStyle.overflow.bottom = 848;
			shopLabelStyle.border.bottom = 848;
			// Negative overflow draws each big button's background 10 pixels inside its rectangle
			// at top and bottom.
			redStyle.overflow.top = -10;
			redStyle.overflow.bottom = -10;
			blueStyle.overflow.top = -10;
			blueStyle.overflow.bottom = -10;
			greenStyle.overflow.top = -10;
			greenStyle.overflow.bottom = -10;
			yellowStyle.overflow.top = -10;
			yellowStyle.overflow.bottom = -10;
			ipadbutoff = 20;
			gen4Off = 12;
			size1 = new Vector2((float) 1 / 4, (float) 1 / 2);  //col-row
			size2 = new Vector2((float) 1 / 4, (float) 1 / 2);  //col-row
			MainCam.camera.orthographicSize = ((float) 6.333);
			// The scene's phone menu meshes are destroyed and replaced by tablet prefabs. Only the
			// main mesh starts visible, and the world buttons enable the others. renderer.material
			// returns a per-object instance, which is kept for later swaps.
			Destroy(menuobj);
			menuobj = null;
			menuobj = (GameObject) Instantiate(Resources.Load("Menu2_iPad"));
			menumat = menuobj.renderer.material;
			menuobj.renderer.enabled = true;
			Destroy(menu2obj);
			menu2obj = null;
			menu2obj = (GameObject) Instantiate(Resources.Load("Menu2b_iPad"));
			menu2mat = menu2obj.renderer.material;
			menu2obj.renderer.enabled = false;
			Destroy(menu3obj);
			menu3obj = null;
			menu3obj = (GameObject) Instantiate(Resources.Load("Menu3_iPad"));
			menu3mat = menu3obj.renderer.material;
			menu3obj.renderer.enabled = false;
			// The main and world-choice meshes are placed at z 11.5 and the Space mesh at z 11.
			float zval = ((float) 11.5);
			vec = menuobj.transform.position;
			vec.z = zval;
			menuobj.transform.position = vec;
			int xscale = 480;
			vec = menuobj.transform.localScale;
			vec.x = xscale;
			menuobj.transform.localScale = vec;
			int yscale = 318;
			vec = menuobj.transform.localScale;
			vec.y = yscale;
			menuobj.transform.localScale = vec;
			int zscale = 318;
			vec = menuobj.transform.localScale;
			vec.z = zscale;
			menuobj.transform.localScale = vec;
			int yrot = 180;
			quat = menuobj.transform.rotation;
			quat.y = yrot;
			menuobj.transform.rotation = quat;
			int xrot = 0;
			quat = menuobj.transform.rotation;
			quat.x = xrot;
			menuobj.transform.rotation = quat;
			float zval2 = ((float) 11.5);
			vec = menu2obj.transform.position;
			vec.z = zval2;
			menu2obj.transform.position = vec;
			int xscale2 = 480;
			vec = menu2obj.transform.localScale;
			vec.x = xscale2;
			menu2obj.transform.localScale = vec;
			int yscale2 = 318;
			vec = menu2obj.transform.localScale;
			vec.y = yscale2;
			menu2obj.transform.localScale = vec;
			int zscale2 = 318;
			vec = menu2obj.transform.localScale;
			vec.z = zscale2;
			menu2obj.transform.localScale = vec;
			int yrot2 = 180;
			quat = menu2obj.transform.rotation;
			quat.y = yrot2;
			menu2obj.transform.rotation = quat;
			int xrot2 = 0;
			quat = menu2obj.transform.rotation;
			quat.x = xrot2;
			menu2obj.transform.rotation = quat;
			menu2obj.renderer.enabled = false;
			float zval3 = ((float) 11);
			vec = menu3obj.transform.position;
			vec.z = zval3;
			menu3obj.transform.position = vec;
			int valx = 0;
			vec = menu3obj.transform.position;
			vec.x = valx;
			menu3obj.transform.position = vec;
			int valy = 0;
			vec = menu3obj.transform.position;
			vec.y = valy;
			menu3obj.transform.position = vec;
			float xscale3 = ((float) 19.1);
			vec = menu3obj.transform.localScale;
			vec.x = xscale3;
			menu3obj.transform.localScale = vec;
			float yscale3 = ((float) 12.75);
			vec = menu3obj.transform.localScale;
			vec.y = yscale3;
			menu3obj.transform.localScale = vec;
			float zscale3 = ((float) 12.4);
			vec = menu3obj.transform.localScale;
			vec.z = zscale3;
			menu3obj.transform.localScale = vec;
			int yrot3 = 180;
			quat = menu3obj.transform.rotation;
			quat.y = yrot3;
			menu3obj.transform.rotation = quat;
			int xrot3 = 0;
			quat = menu3obj.transform.rotation;
			quat.x = xrot3;
			menu3obj.transform.rotation = quat;
			// Fits the level panel to this layout. Update still moves it along x between pages.
			float panely = ((float) 0.82);
			vec = LevelChoicePanel.transform.position;
			vec.y = panely;
			LevelChoicePanel.transform.position = vec;
			int panelz = 1;
			vec = LevelChoicePanel.transform.position;
			vec.z = panelz;
			LevelChoicePanel.transform.position = vec;
			float panelzs = ((float) 4.15);
			vec = LevelChoicePanel.transform.localScale;
			vec.z = panelzs;
			LevelChoicePanel.transform.localScale = vec;
			float panelxs = ((float) 6.225);
			vec = LevelChoicePanel.transform.localScale;
			vec.x = panelxs;
			LevelChoicePanel.transform.localScale = vec;
			// Players without the marble add-on, and the editor, get one of three random loading
			// pictures. Random.Range with ints excludes its upper bound, so whichpic is 1, 2 or 3.
			// The freshly made Texture2D is replaced at once by the loaded resource.
			if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockMarbles") == 0 || Application.isEditor)
			{
				whichpic = UnityEngine.Random.Range(1,4);
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(960,640);
				GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("Loading0" + whichpic + "_ipad");
			}
			else
			{
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(960,640);
				GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("Loading_iphone4");
			}
	        // Tablet-resolution lock, mastered and shop header images.
	        red_lock_img = (Texture2D) Resources.Load("lock_button_ipad");
	        mastered_img = (Texture2D) Resources.Load("mastered1");
	        ShopPic = (Texture2D) Resources.Load("shopcap_ipad");
	        // Moves the radar and boost GUI textures to fit this screen.
	        int radarY = -307;
	        inset = GUIRadar.guiTexture.pixelInset;
	        inset.y = radarY;
	        GUIRadar.guiTexture.pixelInset = inset;
	        GUIHBoost.guiTexture.texture = (Texture) Resources.Load("boost_ipad");
	        int xpos = -390;
	        inset = GUIHBoost.guiTexture.pixelInset;
	        inset.x = xpos;
	        GUIHBoost.guiTexture.pixelInset = inset;
	        int ypos = -181;
	        inset = GUIHBoost.guiTexture.pixelInset;
	        inset.y = ypos;
	        GUIHBoost.guiTexture.pixelInset = inset;
	        int width = 98;
	        inset = GUIHBoost.guiTexture.pixelInset;
	        inset.width = width;
	        GUIHBoost.guiTexture.pixelInset = inset;
	        int height = 98;
	        inset = GUIHBoost.guiTexture.pixelInset;
	        inset.height = height;
	        GUIHBoost.guiTexture.pixelInset = inset;
		}
		else if (GameController.oniPad)
		{
			Quaternion quat;
			Rect inset;
			// Raises the logo by 0.2 and shrinks the tank level indicator by 5 on x and z.
			float logoy = logoObj.transform.position.y + 0.2f;
			vec = logoObj.transform.position;
			vec.y = logoy;
			logoObj.transform.position = vec;
			GUIHBoost.guiTexture.texture = (Texture) Resources.Load("boost_ipad");
			float scx = GUIHLevel.transform.localScale.x - 5;
			vec = GUIHLevel.transform.localScale;
			vec.x = scx;
			GUIHLevel.transform.localScale = vec;
			float scz = GUIHLevel.transform.localScale.z - 5;
			vec = GUIHLevel.transform.localScale;
			vec.z = scz;
			GUIHLevel.transform.localScale = vec;
			int xpos = -408;
			inset = GUIHBoost.guiTexture.pixelInset;
			inset.x = xpos;
			GUIHBoost.guiTexture.pixelInset = inset;
			int ypos = -190;
			inset = GUIHBoost.guiTexture.pixelInset;
			inset.y = ypos;
			GUIHBoost.guiTexture.pixelInset = inset;
			int width = 98;
			inset = GUIHBoost.guiTexture.pixelInset;
			inset.width = width;
			GUIHBoost.guiTexture.pixelInset = inset;
			int height = 98;
			inset = GUIHBoost.guiTexture.pixelInset;
			inset.height = height;
			GUIHBoost.guiTexture.pixelInset = inset;
			wifiIcon = (Texture2D) Resources.Load("wifi");
			tregIcon = (Texture2D) Resources.Load("treg");
			OFplayerimage =(Texture2D) Resources.Load("DefaultSelf_iPad");	
			OFplayerframe =(Texture2D) Resources.Load("PhotoFrame");	
			OFrankimage =(Texture2D) Resources.Load("Ranking_iPad");	
			OFachieveimage =(Texture2D) Resources.Load("Achievements_iPad");
			OFchallengeimage =(Texture2D) Resources.Load("ChallengeIcon_iPad");
			OFfriendsimage =(Texture2D) Resources.Load("Friends");
			OFfriendsimageOff =(Texture2D) Resources.Load("FriendsOff");
			OFmessagesimage =(Texture2D) Resources.Load("ButtonIM_iPad");
			newsimage =(Texture2D) Resources.Load("News_iPad");
			OFbadgeimage =(Texture2D) Resources.Load("Badge");
			OFlogo =(Texture2D) Resources.Load("OF_Logo_Small");	
			redStyle = iPadgSkin.customStyles[0];
			blueStyle = iPadgSkin.customStyles[1];
			greenStyle = iPadgSkin.customStyles[2];
			yellowStyle = iPadgSkin.customStyles[3];
			whiteTextStyle = iPadgSkin.customStyles[4];
			blackTextStyle = iPadgSkin.customStyles[5];
			redTextStyle = iPadgSkin.customStyles[6];
			greenTextStyle = iPadgSkin.customStyles[7];
			OFchStyle = iPadgSkin.customStyles[8];
			greenOFStyle = iPadgSkin.customStyles[9];
			microOFStyle = iPadgSkin.customStyles[10];
			microTextStyle = iPadgSkin.customStyles[11];
			scoreTextStyle = iPadgSkin.customStyles[12];
			redSmallStyle = iPadgSkin.customStyles[13];
			hotAreaStyle = iPadgSkin.customStyles[14];
			winLoginStyle = iPadgSkin.customStyles[15];
			labelSpecialStyle = iPadgSkin.customStyles[16];
			shopLabelStyle = iPadgSkin.customStyles[18];
			// Shop background overflow tuned for the tablet resolution.
			shopLabelStyle.overflow.top = 220;
			shopLabelStyle.overflow.bottom = 825;
			shopLabelStyle.border.bottom = 825;
			// Button backgrounds drawn 4 pixels inside their rectangles.
			redStyle.overflow.top = -4;
			redStyle.overflow.bottom = -4;
			blueStyle.overflow.top = -4;
			blueStyle.overflow.bottom = -4;
			greenStyle.overflow.top = -4;
			greenStyle.overflow.bottom = -4;
			yellowStyle.overflow.top = -4;
			yellowStyle.overflow.bottom = -4;
			ipadbutoff = 22;
			gen4Off = 0;
			size1 = new Vector2((float) 1 / 4, (float) 1 / 2);  //col-row
			size2 = new Vector2((float) 1 / 4, (float) 1 / 2);  //col-row
			MainCam.camera.orthographicSize = (float) 7.2;
			Destroy(menuobj);
			menuobj = null;
			menuobj = (GameObject) Instantiate(Resources.Load("Menu2_iPad"));
			menumat = menuobj.renderer.material;
			menuobj.renderer.enabled = true;
			Destroy(menu2obj);
			menu2obj = null;
			menu2obj = (GameObject) Instantiate(Resources.Load("Menu2b_iPad"));
			menu2mat = menu2obj.renderer.material;
			menu2obj.renderer.enabled = false;
			Destroy(menu3obj);
			menu3obj = null;
			menu3obj = (GameObject) Instantiate(Resources.Load("Menu3_iPad"));
			menu3mat = menu3obj.renderer.material;
			menu3obj.renderer.enabled = false;
			float zval = ((float) 11.5);
			vec = menuobj.transform.position;
			vec.z = zval;
			menuobj.transform.position = vec;
			int xscale = 480;
			vec = menuobj.transform.localScale;
			vec.x = xscale;
			menuobj.transform.localScale = vec;
			int yscale = 360;
			vec = menuobj.transform.localScale;
			vec.y = yscale;
			menuobj.transform.localScale = vec;
			int zscale = 360;
			vec = menuobj.transform.localScale;
			vec.z = zscale;
			menuobj.transform.localScale = vec;
			int yrot = 180;
			quat = menuobj.transform.rotation;
			quat.y = yrot;
			menuobj.transform.rotation = quat;
			int xrot = 0;
			quat = menuobj.transform.rotation;
			quat.x = xrot;
			menuobj.transform.rotation = quat;
			float zval2 = ((float) 11.5);
			vec = menu2obj.transform.position;
			vec.z = zval2;
			menu2obj.transform.position = vec;
			int xscale2 = 480;
			vec = menu2obj.transform.localScale;
			vec.x = xscale2;
			menu2obj.transform.localScale = vec;
			int yscale2 = 360;
			vec = menu2obj.transform.localScale;
			vec.y = yscale2;
			menu2obj.transform.localScale = vec;
			int zscale2 = 360;
			vec = menu2obj.transform.localScale;
			vec.z = zscale2;
			menu2obj.transform.localScale = vec;
			int yrot2 = 180;
			quat = menu2obj.transform.rotation;
			quat.y = yrot2;
			menu2obj.transform.rotation = quat;
			int xrot2 = 0;
			quat = menu2obj.transform.rotation;
			quat.x = xrot2;
			menu2obj.transform.rotation = quat;
			float zval3 = ((float) 11);
			vec = menu3obj.transform.position;
			vec.z = zval3;
			menu3obj.transform.position = vec;
			int valx = 0;
			vec = menu3obj.transform.position;
			vec.x = valx;
			menu3obj.transform.position = vec;
			int valy = 0;
			vec = menu3obj.transform.position;
			vec.y = valy;
			menu3obj.transform.position = vec;
			float xscale3 = ((float) 19.1);
			vec = menu3obj.transform.localScale;
			vec.x = xscale3;
			menu3obj.transform.localScale = vec;
			float yscale3 = ((float) 14.4);
			vec = menu3obj.transform.localScale;
			vec.y = yscale3;
			menu3obj.transform.localScale = vec;
			float zscale3 = ((float) 14.4);
			vec = menu3obj.transform.localScale;
			vec.z = zscale3;
			menu3obj.transform.localScale = vec;
			int yrot3 = 180;
			quat = menu3obj.transform.rotation;
			quat.y = yrot3;
			menu3obj.transform.rotation = quat;
			int xrot3 = 0;
			quat = menu3obj.transform.rotation;
			quat.x = xrot3;
			menu3obj.transform.rotation = quat;
			// Lowers the shop base by 0.55 to suit the taller tablet view.
			float shopy = shopBase.transform.position.y - 0.55f;
			vec = shopBase.transform.position;
			vec.y = shopy;
			shopBase.transform.position = vec;
			float panely = ((float) 0.9);
			vec = LevelChoicePanel.transform.position;
			vec.y = panely;
			LevelChoicePanel.transform.position = vec;
			float panelzs = ((float) 4.7);
			vec = LevelChoicePanel.transform.localScale;
			vec.z = panelzs;
			LevelChoicePanel.transform.localScale = vec;
			float panelxs = ((float) 6.25);
			vec = LevelChoicePanel.transform.localScale;
			vec.x = panelxs;
			LevelChoicePanel.transform.localScale = vec;
			// Places the rank spinner at y 2.7 for this layout.
			float rankLoadingY = ((float) 2.7);
			vec = GUIRankloading.transform.position;
			vec.y = rankLoadingY;
			GUIRankloading.transform.position = vec;
			if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockMarbles") == 0 || Application.isEditor)
			{
				whichpic = UnityEngine.Random.Range(1,4);
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(1024,768);
				GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("Loading0" + whichpic + "_ipad");
			}
			else
			{
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(1024,768);
				GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("Loading_ipad");
			}
	        red_lock_img = (Texture2D) Resources.Load("lock_button_ipad");
	        mastered_img = (Texture2D) Resources.Load("mastered1");
	        ShopPic = (Texture2D) Resources.Load("shopcap_ipad");
		}
		else
		{
			// Phone layout. It uses phone textures and gSkin styles and keeps the scene's own menu
			// meshes. The offsets are zero, and the default 8 by 1 atlas size stays in effect.
			wifiIcon = (Texture2D) Resources.Load("wifi");
			tregIcon = (Texture2D) Resources.Load("treg");
			OFplayerimage =(Texture2D) Resources.Load("DefaultSelf");	
			OFplayerframe =(Texture2D) Resources.Load("PhotoFrame");	
			OFrankimage =(Texture2D) Resources.Load("Ranking");	
			OFachieveimage =(Texture2D) Resources.Load("AchievementIcon");
			OFchallengeimage =(Texture2D) Resources.Load("ChallengeIcon");
			OFmessagesimage =(Texture2D) Resources.Load("ButtonIM_iPad");
			OFfriendsimageOff =(Texture2D) Resources.Load("FriendsOff");
			OFfriendsimage =(Texture2D) Resources.Load("Friends");
			newsimage =(Texture2D) Resources.Load("News");
			OFbadgeimage =(Texture2D) Resources.Load("Badge");
			OFlogo =(Texture2D) Resources.Load("OF_Logo_Small");	
			redStyle = gSkin.customStyles[0];
			blueStyle = gSkin.customStyles[1];
			greenStyle = gSkin.customStyles[2];
			yellowStyle = gSkin.customStyles[3];
			whiteTextStyle = gSkin.customStyles[4];
			blackTextStyle = gSkin.customStyles[5];
			redTextStyle = gSkin.customStyles[6];
			greenTextStyle = gSkin.customStyles[7];
			OFchStyle = gSkin.customStyles[8];
			greenOFStyle = gSkin.customStyles[9];
			microOFStyle = gSkin.customStyles[10];
			microTextStyle = gSkin.customStyles[11];
			scoreTextStyle = gSkin.customStyles[12];
			redSmallStyle = gSkin.customStyles[13];
			hotAreaStyle = gSkin.customStyles[14];
			winLoginStyle = gSkin.customStyles[15];
			labelSpecialStyle = gSkin.customStyles[16];
			// The shop label style comes from the tablet skin even on phones.
			shopLabelStyle = iPadgSkin.customStyles[18];
			ipadbutoff = 0;
			gen4Off = 0;
			if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockMarbles") == 0 || Application.isEditor)
			{
				whichpic = UnityEngine.Random.Range(1,4);
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(480,320);
				GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("Loading0" + whichpic);
			}
			else
			{
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(480,320);
				GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("Loading_iphone");
			}
			red_lock_img = (Texture2D) Resources.Load("lock_button");
			mastered_img = (Texture2D) Resources.Load("mastered1");
			ShopPic = (Texture2D) Resources.Load("shopcap");
			// On phones the scene meshes are kept, so only their material instances are cached.
			menumat = menuobj.renderer.material;
			menu2mat = menu2obj.renderer.material;
			menu3mat = menu3obj.renderer.material;
		}
		// Must run last: it reads o_script, gen4Off and GameController.hTankCapacity, and the shop
		// page indexes the iapStyle array it fills.
		LoadIapImages();		
	}

	/// <summary>
	/// Runs every frame. It completes a pending page switch, keeps the menu ball moving and, on the
	/// device, turns touches into scroll offsets with release inertia.
	/// </summary>
	public void Update() {
		// Cleared each frame. OnGUI sets it again while the loading picture is drawn.
		isLoading_gone = false;
		// Page switch: the target mesh is set straight to the new angle, and isLoading is cleared
		// in this same frame, so there is no animated turn.
		if (isLoading) {
			float pos;
			Vector3 panelPos;
			// Examples: page 2 gives 180, page 3 gives 270, page 6 gives (6 - 4) * 90 = 180. Page
			// 8 is forced to 0. Page 14 gives (14 - 4) * 90 = 900, the same orientation as 180.
			if (actualScreen < 4) pos = 			actualScreen * tiltAngle;
			else pos = 			(actualScreen - 4) * tiltAngle;
			if (actualScreen == 8) pos = 0;
			Quaternion newRot = Quaternion.Euler(pos, 180, 0);
			// Every switch first parks the level panel at x 20. Only level pages bring it back.
			int newVal = 		20;
			panelPos = LevelChoicePanel.transform.position;
			panelPos.x = newVal;
			LevelChoicePanel.transform.position = panelPos;
			isLoading = false;
			if (	oldScreen > 4 && oldScreen < 10)
			{
				int newVal1 = 				20;
				panelPos = LevelChoicePanel.transform.position;
				panelPos.x = newVal1;
				LevelChoicePanel.transform.position = panelPos;
			}
			// Level pages: tablets rotate menu2obj and phones rotate menuobj. The panel returns to
			// x 1.42 or 1.375, and the track tile is applied again. The world buttons assign the
			// per-world panel material after setting the offset, so this pass is what puts the
			// offset on that new material.
			if (actualScreen > 4 && actualScreen < 10)
			{
				if (GameController.oniPad || GameController.fourthGen)
				{
					menu2obj.transform.rotation = newRot;
					float valx = 1.42f;
					panelPos = LevelChoicePanel.transform.position;
					panelPos.x = valx;
					LevelChoicePanel.transform.position = panelPos;
					// Tablet example, track 5: column 5 % 4 = 1 and row 5 / 4 = 1, giving offset
					// (0.25, 1 - 0.5 - 0.5 = 0).
					uIndex = levelchoosed % 4;
					vIndex = levelchoosed / 4;
				}
				else
				{
					menuobj.transform.rotation = newRot;
					float valx = 1.375f;
					panelPos = LevelChoicePanel.transform.position;
					panelPos.x = valx;
					LevelChoicePanel.transform.position = panelPos;
					// Phone example, track 3: column 3 and row 0, giving offset (3 * 0.125 =
					// 0.375, 0).
					uIndex = levelchoosed % 8;
					vIndex = levelchoosed / 8;
				}
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
			}
			else menuobj.transform.rotation = newRot;
			// Pages 0 to 4: each target angle has its own test on menuobj's current x angle. When
			// the test passes, the rotation is set again and the panel is parked if a level page
			// was just left.
			if (actualScreen < 5)
			{
				if (pos == 180)
					if (!(menuobj.transform.localEulerAngles.x < 359.05f) && actualScreen == 2)
					{
						isLoading = false;
						menuobj.transform.rotation = newRot;
						if (actualScreen == 0 || actualScreen == 3)
						{
							sciaEmitter.renderer.enabled = true;
							playermetal.transform.renderer.enabled = true;
							playerblue.transform.renderer.enabled = true;
						}
						if (	oldScreen > 4 && oldScreen < 10)
						{
							int newVal1 = 							20;
							panelPos = LevelChoicePanel.transform.position;
							panelPos.x = newVal1;
							LevelChoicePanel.transform.position = panelPos;
						}
					}
				if (pos == 270)
					if (!(menuobj.transform.localEulerAngles.x > 270.05f))
					{
						isLoading = false;
						menuobj.transform.rotation = newRot;
						if (	oldScreen > 4 && oldScreen < 10)
						{
							int newVal1 = 
							20;
							panelPos = LevelChoicePanel.transform.position;
							panelPos.x = newVal1;
							LevelChoicePanel.transform.position = panelPos;
						}
					}
				// Returning to page 0 passes this test at once, because the rotation was just set
				// to x 0. That is what turns the ball, its trail and its glow back on after the
				// page buttons hid them.
				if (pos == 0)
					if (!(menuobj.transform.localEulerAngles.x > 0.5f) || !(menuobj.transform.localEulerAngles.x < 359f))
					{
						isLoading = false;
						menuobj.transform.rotation = newRot;
						if (actualScreen == 0 || actualScreen == 3)
						{
							sciaEmitter.renderer.enabled = true;
							playermetal.transform.renderer.enabled = true;
							playerblue.transform.renderer.enabled = true;
						}
						if (	oldScreen > 4 && oldScreen < 10)
						{
							int newVal1 = 							20;
							panelPos = LevelChoicePanel.transform.position;
							panelPos.x = newVal1;
							LevelChoicePanel.transform.position = panelPos;
						}
					}
			}
			else
			{
				// Level pages: the same re-application runs for the mesh in use, and the level
				// panel tile is refreshed as well.
				if (pos == 180)
					if ((!(menuobj.transform.localEulerAngles.x > 0.5f) && !GameController.oniPad && !GameController.fourthGen) || (!(menu2obj.transform.localEulerAngles.x > 0.5f) && GameController.oniPad && GameController.fourthGen))
					{
						isLoading = false;
						if (GameController.oniPad || GameController.fourthGen) menu2obj.transform.rotation = newRot;
						else menuobj.transform.rotation = newRot;
						if (	oldScreen > 4 && oldScreen < 10)
						{
							int newVal1 = 							20;
							panelPos = LevelChoicePanel.transform.position;
							panelPos.x = newVal1;
							LevelChoicePanel.transform.position = panelPos;
						}
						if (actualScreen > 4 && actualScreen < 10)
						{
							if (GameController.oniPad || GameController.fourthGen)
							{
								float valx = 1.42f;
								panelPos = LevelChoicePanel.transform.position;
								panelPos.x = valx;
								LevelChoicePanel.transform.position = panelPos;
								uIndex = levelchoosed % 4;
								vIndex = levelchoosed / 4;
							}
							else
							{
								float valx = 1.375f;
								panelPos = LevelChoicePanel.transform.position;
								panelPos.x = valx;
								LevelChoicePanel.transform.position = panelPos;
								uIndex = levelchoosed % 8;
								vIndex = levelchoosed / 8;
							}
							uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
							LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
							LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
						}
					}
				if (pos == 0)
					if ((!(menuobj.transform.localEulerAngles.x > 0.5f) && !GameController.oniPad && !GameController.fourthGen) || (!(menu2obj.transform.localEulerAngles.x > 0.5f) && GameController.oniPad && GameController.fourthGen))
					{
						isLoading = false;
						if (GameController.oniPad || GameController.fourthGen) menu2obj.transform.rotation = newRot;
						else menuobj.transform.rotation = newRot;
						if (oldScreen > 4 && oldScreen < 10)
						{
							int newVal1 = 							20;
							panelPos = LevelChoicePanel.transform.position;
							panelPos.x = newVal1;
							LevelChoicePanel.transform.position = panelPos;
						}
						if (actualScreen > 4 && actualScreen < 10)
						{
							if (GameController.oniPad || GameController.fourthGen)
							{
								float valx = 1.42f;
								panelPos = LevelChoicePanel.transform.position;
								panelPos.x = valx;
								LevelChoicePanel.transform.position = panelPos;
								uIndex = levelchoosed % 4;
								vIndex = levelchoosed / 4;
							}
							else
							{
								float valx = 1.375f;
								panelPos = LevelChoicePanel.transform.position;
								panelPos.x = valx;
								LevelChoicePanel.transform.position = panelPos;
								uIndex = levelchoosed % 8;
								vIndex = levelchoosed / 8;
							}
							uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
							LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
							LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
						}
					}
			}
		
		}
	// If the menu ball is completely still, an upward force of 10 is added so it keeps moving.
	if (plt.rigidbody.angularVelocity == Vector3.zero && plt.rigidbody.velocity == Vector3.zero) plt.rigidbody.AddForce(0, 10, 0);
		// Level pages use the left-half scrolling rules, and all other pages use the wider area.
		if (actualScreen > 4 && actualScreen < 10) ScrollingMode = 1;
		else ScrollingMode = 3;
	if (Application.platform == RuntimePlatform.IPhonePlayer) { 
		// Saved so that an offset that turns negative or NaN can be restored.
		float oldvalue = scrollPosition.y;
			// Only single-finger touches scroll. With no touch, or several, the inertia branch
			// runs instead.
			if (iPhoneInput.touchCount == 1) {
				foreach (iPhoneTouch touch in iPhoneInput.touches) {
			
					if (touch.phase == iPhoneTouchPhase.Began) {
						// Records the row the finger went down on. Any later movement resets it to
						// -1, which marks the touch as a drag.
						selected = TouchToRowIndex(touch.position);
						continue;
					}
					else if (touch.phase == iPhoneTouchPhase.Canceled) {
						selected = -1;
						HscrollPositionX = 0;
						continue;
					}
					else if (touch.phase == iPhoneTouchPhase.Moved) {
						selected = -1;
						int scrollMode = ScrollingMode;
						switch (scrollMode)
						{
							// Level pages: drags scroll only from the left half of the screen and
							// more than 80 scaled pixels from the bottom and top edges. Touch y
							// grows upward, so dragging up increases the offset.
							case 1:
									if (touch.position.x < Screen.width / 2)
									if (touch.position.y > 80 * o_script.multiph)
									if (touch.position.y < Screen.height - 80 * o_script.multiph)
									scrollPosition.y = scrollPosition.y + touch.deltaPosition.y;
									break;
							// Other pages: drags count between 100 scaled pixels from the bottom
							// and 80 from the top.
							case 3:
									if (touch.position.y < Screen.height - 80 * o_script.multiph)
									if (touch.position.y > 100 * o_script.multiph)
									{
									HscrollPositionX = touch.deltaPosition.x / 20;
									scrollPosition.y = scrollPosition.y + touch.deltaPosition.y;
									}
									break;
						}
						continue;
					}
					else if (touch.phase == iPhoneTouchPhase.Ended) {
						// A touch that still holds a row index never moved. It is treated as a tap
						// and leaves no inertia.
						if (selected > -1) {
							continue;
						} 
						// Flicks: a final movement of at least 10 scaled pixels sets velocity =
						// delta / deltaTime. For example, 30 pixels in 0.02 seconds gives 1500
						// pixels per second.
						if ( Mathf.Abs(touch.deltaPosition.y) >= 10 * o_script.multiph) scrollVelocity = touch.deltaPosition.y / touch.deltaTime;
						if ( Mathf.Abs(touch.deltaPosition.x) >= 10 * o_script.multipw) HscrollVelocity = touch.deltaPosition.x / touch.deltaTime;
						timeTouchPhaseEnded = Time.time;
					}
				}
				// A drag past the top, or a NaN from the division, reverts to the offset from the
				// start of this frame.
				if (scrollPosition.y < 0 || float.IsNaN(scrollPosition.y)) scrollPosition.y = oldvalue;
			} else { 
				selected = -1;
				if(HscrollVelocity != 0.0F)
				{
			        // slow down over time 
			        float t =
			            (Time.time - timeTouchPhaseEnded)
			            / inertiaDuration; 
			        // Example: 0.36 seconds after release, t = 0.36 / 0.85 ≈ 0.42, so about 58% of
			        // the release velocity is applied. The velocity is zeroed once t reaches 0.85.
			        float frameVelocity = Mathf.Lerp(HscrollVelocity, 0, t); 
			        HscrollPositionX += frameVelocity * Time.deltaTime; 					
			        // after n seconds, we've stopped 
			        if (t >= inertiaDuration)
			            HscrollVelocity = 0f;				
				}
				if (scrollVelocity != 0.0F)
				{
			        // slow down over time 
			        float t =
			            (Time.time - timeTouchPhaseEnded)
			            / inertiaDuration; 
			        float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t); 
			        scrollPosition.y += frameVelocity * Time.deltaTime; 
					
			        // after n seconds, we've stopped 
			        if (t >= inertiaDuration)
			            scrollVelocity = 0f;				
				}
				// Inertia can overshoot below zero, and only NaN is reverted here.
				if (float.IsNaN(scrollPosition.y)) scrollPosition.y = oldvalue;
			} 
		}
	}

	/// <summary>
	/// Maps a touch to a 25-pixel list row. Touch y starts at the bottom, so it is flipped, the
	/// scroll offset is added, and the result is capped at 25. Example: screen height 320, touch y
	/// 100, offset 0 gives (320 - 100) / 25 = 8.8, so row 8.
	/// </summary>
	public int TouchToRowIndex(Vector2 touchPos) {
		float rowCoordinate = Screen.height - touchPos.y;
		rowCoordinate += scrollPosition.y;
		int row = (int) (rowCoordinate / (25));
		row = Mathf.Min(row, 25);
		return row;
	}
	
	/// <summary>
	/// Unity calls this for each GUI event, often several times per frame. Each call advances the
	/// counters, refreshes download state and may start an incoming challenge. It then draws either
	/// the page for actualScreen or, while a level streams in, the loading picture.
	/// </summary>
	public void OnGUI() {
		// Shared rectangle for popup windows. It is rebuilt every call, so a dragged window snaps
		// back.
		Rect getRect = new Rect(15 * o_script.multipw, 100 * o_script.multipw + ipadbutoff * 2, 450 * o_script.multipw - gen4Off * 2, 160 * o_script.multipw);
		Rect popup = new Rect(15 * o_script.multipw, 100 * o_script.multipw + ipadbutoff * 2, 450 * o_script.multipw - gen4Off * 2, 160 * o_script.multipw);
		// Login bar rectangle. With inLoginOff at -49 its top sits 5 pixels below the screen
		// bottom, before ipadbutoff, and at 0 it sits 44 pixels up.
		Rect screenRect = new Rect(0,Screen.height - 44 - ipadbutoff - inLoginOff,Screen.width,60 * o_script.multiph);
		useGUILayout = true;
		if (GameController.oniPad || GameController.fourthGen) GUI.skin = iPadgSkin;
		else GUI.skin = gSkin;
		// Slides the login bar one pixel per call toward hidden or shown, as inOutSwitch selects.
		if (!inOutSwitch)
		{
			if (inLoginOff < 0) inLoginOff++;
		}
		else
		{
			if (inLoginOff > -49) inLoginOff--;
		}
		// Counts up only once a rank request has started it at 1.
		if (rankTimeout > 0) rankTimeout++;
		// A score page counts as delivered once longString holds anything other than the
		// placeholder.
		if (GameController.longString != "Downloading data...")
			if (isScoreDownloading) isScoreDownloading = false;
		if (isScoreDownloading) GUIDownloading.active = true;
		else GUIDownloading.active = false;
		// Rank still unknown after more than 500 calls: the rank wait is dropped and the first
		// score page is requested anyway, unless one is already pending.
		if (GameController.PlayerRank == 0 && isRankDownloading && rankTimeout > 500)
		{
			isRankDownloading = false;
			rankTimeout = 0;
			if (!isScoreDownloading)
			{
				scrollPosition.y = 0;
				GameController.longString = "Downloading data...";
				GameController.shortString = string.Empty;
				OpenFeint.GetHighScoreForLeaderboardID(GameController.OFLBcode[levelchoosed][GameController.ActualWorld],GameController.numScorePage,ShowFriends);
				isScoreDownloading = true;
			}
		}
		// Rank arrived: the score page for the current track, world and friends filter is
		// requested.
		if (GameController.PlayerRank != 0 && isRankDownloading)
		{
			isRankDownloading = false;
			rankTimeout = 0;
			if (!isScoreDownloading)
			{
				scrollPosition.y = 0;
				GameController.longString = "Downloading data...";
				GameController.shortString = string.Empty;
				OpenFeint.GetHighScoreForLeaderboardID(GameController.OFLBcode[levelchoosed][GameController.ActualWorld],GameController.numScorePage,ShowFriends);
				isScoreDownloading = true;
			}
		}
		if (isRankDownloading) GUIRankloading.active = true;
		else GUIRankloading.active = false;
		// Wraps to 101, above every button threshold, so the counter stays bounded while buttons
		// remain enabled.
		clickTimer++;
		if (clickTimer > 10000) clickTimer = 101;
		// An incoming challenge is launched once. World, level, sender and time come from
		// PlayerPrefs, a caption and a challenge splash are prepared, and the game scene is
		// loaded.
		if (GameController.ChallengeActive == true && GameController.challengeLaunched == false)
		{
			string tempstring = null;
			GameController.challengeLaunched = true;
			hasLoadStarted = true;
			GameController.ActualWorld = PlayerPrefs.GetInt("IncomingChallengeWorld");
			GameController.ActualLevel = PlayerPrefs.GetInt("IncomingChallengeLevel");
			GameController.ChallengeSender = PlayerPrefs.GetString("IncomingChallengeUser");
			// altName is indexed by ActualLevel - 1, because stored levels are one-based.
			tempstring = GameController.altName[GameController.ActualLevel - 1][GameController.ActualWorld] + "-" + GameController.WorldStrings[GameController.ActualWorld] + " Time to beat: " + PlayerPrefs.GetString("IncomingChallengeTime");
                        Debug.Log(tempstring);
                        GameController.myString = tempstring;
			// Picks the challenge splash to match the device, just as Start picks the normal
			// loading picture.
			if (GameController.oniPad)
			{
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(1024,768);
				GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("challenge_ipad");
			}
			else if (GameController.fourthGen)
			{
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(960,640);
				GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("challenge_ipad");
			}
			else
			{
				GameController.smartDeviceLoadPic = null;
				GameController.smartDeviceLoadPic = new Texture2D(480,320);
				GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("challenge");
			}
			Application.LoadLevel("DummyScene");
		}
		// Pages are drawn only when no switch is pending and no load has started.
		if (!isLoading && !hasLoadStarted) {
			switch (actualScreen) {
			case 0:
				
	// News panel: the text is fetched once, then shown in a label that widens as inNewsOff grows.
	if (showNews)
	{
		if (!hasStartedNewsDownload)
		{
			www = new WWW(GameController.NewsUrl);
			hasStartedNewsDownload = true;
		}
		// Polls the request on each call. When it completes, its text is kept and the request
		// reference is dropped, so the text is read only once.
		if(www != null) { 		
			if( www.isDone ) {
				newzString = www.data;
				www = null;
			}
		}
		if (newzString != string.Empty)
		{
			if (inNewsOff < 100) inNewsOff = inNewsOff + 3;
			GUI.Label(new Rect(39 * o_script.multipw, 54 * o_script.multipw - gen4Off * 2, 4 * inNewsOff * o_script.multipw, 1 * inNewsOff * o_script.multiph - ipadbutoff * 2 + gen4Off), string.Empty + newzString, labelSpecialStyle);
		}
	}
	// With any network, the carrier or Wi-Fi icon is shown, along with the news icon and its
	// invisible button.
	if (iPhoneSettings.internetReachability != iPhoneNetworkReachability.NotReachable)
	{
			   int tempscale;
			   	// While news is open, the invisible news button grows tenfold to 450 by 450 scaled
			   	// units, so a tap almost anywhere closes it.
			   	if (showNews) tempscale = 10;
			   	else tempscale = 1;
				if (iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaCarrierDataNetwork) GUI.DrawTexture(new Rect(Screen.width - 34,2 * o_script.multipw,32,32),tregIcon);
				else GUI.DrawTexture(new Rect(Screen.width - 34,2 * o_script.multipw,32,32),wifiIcon);
				GUI.DrawTexture(new Rect(2 * o_script.multipw,2 * o_script.multipw,42 + ipadbutoff / 2,44 + ipadbutoff / 2), newsimage);
				if (GUI.Button(new Rect(0 * o_script.multipw,0 * o_script.multiph,45 * o_script.multipw * tempscale,45 * o_script.multiph * tempscale),string.Empty,hotAreaStyle))
				{
					if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
					showNews = !showNews;
					if (showNews == false) inNewsOff = 0;
				}
	}
			// Logged in, or running in the editor: the player's status bar is shown. Otherwise the
			// bar offers OpenFeint sign-in.
			if (GameController.OFLoggedIn || Application.isEditor)
			{
				// After a fresh login, the player picture may be downloaded again.
				if (GameController.OFReLoggedIn)
				{
					GameController.OFReLoggedIn = false;
					GameController.hasStartedImgDownload = false;
				}
				// The player picture is downloaded at most once per login, and only when a URL is
				// known.
				if (GameController.UserImageUrl != string.Empty && !GameController.hasStartedImgDownload)
				{
					imgWWW = new WWW(GameController.UserImageUrl);
					GameController.hasStartedImgDownload = true;
				}
				if(imgWWW != null) { 		
					if( imgWWW.isDone ) {
						// A failed download falls back to the default picture. A successful one is
						// decoded into the existing texture.
						if (imgWWW.error != null)
						{
						OFplayerimage =(Texture2D) Resources.Load("DefaultSelf");
						Debug.Log(imgWWW.error);
						}
						else imgWWW.LoadImageIntoTexture(OFplayerimage);
						imgWWW = null;
					}	
				}
				screenRect = GUI.Window(0, screenRect, LogInTab, string.Empty, winLoginStyle);
			}
			else screenRect = GUI.Window(0, screenRect, OFComplain, string.Empty, winLoginStyle);
	// Main page buttons set isLoading, record oldScreen, pick the next page, reset clickTimer and
	// hide the menu ball with its trail. Setting inOutSwitch slides the login bar away.
	if(GUI.Button (new Rect(32 * o_script.multipw,152 * o_script.multiph + GameController.loginOffset, 197 * o_script.multipw, 58 * o_script.multiph), "NEW GAME",redStyle) && clickTimer > 50) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
	isLoading = true;
								oldScreen = actualScreen;
								actualScreen = 1;
					sciaEmitter.renderer.enabled = false;
					playermetal.transform.renderer.enabled = false;
					playerblue.transform.renderer.enabled = false;
					PointLight.light.enabled = false;
	clickTimer = 0;	
	scrollPosition.y = 0;
	inOutSwitch = true;
			}
	// The options page also shows the level bubble and radar GUI textures, and its BACK button
	// hides them again.
	if(GUI.Button (new Rect(32 * o_script.multipw,215 * o_script.multiph + ipadbutoff / 2 + GameController.loginOffset, 197 * o_script.multipw, 58 * o_script.multiph), "OPTIONS", yellowStyle) && clickTimer > 50) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
	isLoading = true;
								oldScreen = actualScreen;
								actualScreen = 3;
					sciaEmitter.renderer.enabled = false;
		playermetal.transform.renderer.enabled = false;
		playerblue.transform.renderer.enabled = false;
					PointLight.light.enabled = false;
				GUIBolla.guiTexture.enabled = true;
				GUIRadar.guiTexture.enabled = true;
				clickTimer = 0;
				inOutSwitch = true;
			}
	// Shop: requests the store item list and starts priceTimer, which reads the item strings about
	// 100 calls later. The tank, base, boost and level indicators are shown.
	if(GUI.Button (new Rect(251 * o_script.multipw,152 * o_script.multiph + GameController.loginOffset, 197 * o_script.multipw, 58 * o_script.multiph), "SHOP", greenStyle) && clickTimer > 25) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				clickTimer = 0;
				inOutSwitch = true;
                                Hdepot.renderer.enabled = true;
                                shopBase.renderer.enabled = true;
                                GUIHBoost.guiTexture.enabled = true;
		GUIHLevel.renderer.enabled = true;
		OpenFeint.ObjectList();
		priceTimer = 1;
								isLoading = true;
								oldScreen = actualScreen;
								actualScreen = 14;
								scrollPosition.y = 0;
								sciaEmitter.renderer.enabled = false;
		playermetal.transform.renderer.enabled = false;
		playerblue.transform.renderer.enabled = false;
		PointLight.light.enabled = false;
			}
	if(GUI.Button (new Rect(251 * o_script.multipw,215 * o_script.multiph + ipadbutoff / 2 + GameController.loginOffset, 197 * o_script.multipw, 58 * o_script.multiph), "CREDITS", blueStyle) && clickTimer > 30) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				clickTimer = 0;
				inOutSwitch = true;
	isLoading = true;
								oldScreen = actualScreen;
								actualScreen = 2;
								scrollPosition.y = 0;
					sciaEmitter.renderer.enabled = false;
		playermetal.transform.renderer.enabled = false;
		playerblue.transform.renderer.enabled = false;
			}
	break; 
	case 1: 
		
		// While the purchase window is open, it replaces every world button.
		if (promptLockShow)
		{
			useGUILayout = true;
			popup = GUI.Window(0, popup, PromptUnlockFirst, "YOU HAVE TO BUY THIS WORLD ADD-ON FIRST !");
		}
		else
		{
// World buttons share one pattern. They set the page and world, reset to track 0, ask OpenFeint
// for the player's own score (page size 1) on that world's first leaderboard, and then show the
// level mesh and per-world panel material.
if(GUI.Button (new Rect(312 * o_script.multipw,163 * o_script.multiph, 154 * o_script.multipw, 58 * o_script.multiph), new GUIContent("EAST","Easy level"), greenStyle) && clickTimer > 30) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				isLoading = true;
			oldScreen = actualScreen;
			actualScreen = 8;
			
				GameController.ActualWorld = 3;
				GameController.ActualLevel = 1;
				levelchoosed = 0;
				clickTimer = 0;
				scrollPosition.y = 0;
				// A PlayerRank of 0 means unknown. OnGUI waits on it, bounded by rankTimeout,
				// before requesting the score page.
				if (GameController.OFLoggedIn)
				{
					GameController.PlayerRank = 0;
					GameController.PlayerScore = "-";
					GameController.numScorePage = 1;
					isRankDownloading = true;
					rankTimeout = 1;
					GameController.longString = "Downloading data...";
					GameController.shortString = "...";
					OpenFeint.GetHighScoresForLoggedInUserWithPageSize(GameController.OFLBcode[0][GameController.ActualWorld],1);
				}
				else GameController.longString =  "You are offline,\ncheck the internet\nconnection.";
						// Tablets show the separate level-page mesh. Phones reskin the single menu
						// mesh with the level-page material.
						if(GameController.oniPad || GameController.fourthGen){	
				menuobj.renderer.enabled = false;
				menu2obj.renderer.enabled = true;
				uIndex = levelchoosed % 4;
				vIndex = levelchoosed / 4;
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
				LevelChoicePanel.renderer.sharedMaterial = LCMiPad[GameController.ActualWorld];
			}
			else{
				menuobj.renderer.material = menu2mat;
				uIndex = levelchoosed % 8;
				vIndex = levelchoosed / 8;
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
				LevelChoicePanel.renderer.sharedMaterial = LCM[GameController.ActualWorld];
			}
  				MainCam.audio.PlayOneShot(DirLight.audio.clip);
					promptLockShow = false;
			}
			// The mastered mark is drawn only when the world's unlocked key is 1. The else pairs
			// with the inner device test, so both draws depend on that key.
			if (PlayerPrefs.GetInt("unlocked_East") == 1)
			if (GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(434 * o_script.multipw,173 * o_script.multiph + gen4Off / 2,32,32), mastered_img);
			else GUI.DrawTexture(new Rect(429,173,24,24), mastered_img);
			GUI.Label(new Rect(312 * o_script.multipw,198 * o_script.multiph + gen4Off / 2, 154 * o_script.multipw, 20 * o_script.multiph), "easy - beginner", microTextStyle);
	if(GUI.Button (new Rect(162 * o_script.multipw,220 * o_script.multiph, 154 * o_script.multipw, 58 * o_script.multiph), new GUIContent("SOUTH","Medium level"), greenStyle) && clickTimer > 30) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
	isLoading = true;
								oldScreen = actualScreen;
								actualScreen = 5;
				GameController.ActualWorld = 0;
				GameController.ActualLevel = 1;
								levelchoosed = 0;
				clickTimer = 0;
				scrollPosition.y = 0;
				if (GameController.OFLoggedIn)
				{
					GameController.PlayerRank = 0;
					GameController.PlayerScore = "-";
					GameController.numScorePage = 1;
					isRankDownloading = true;
					rankTimeout = 1;
					GameController.longString = "Downloading data...";
					GameController.shortString = "...";
					OpenFeint.GetHighScoresForLoggedInUserWithPageSize(GameController.OFLBcode[0][GameController.ActualWorld],1);
				}
				else GameController.longString =  "You are offline,\ncheck the internet\nconnection.";		if(GameController.oniPad || GameController.fourthGen){	
				menuobj.renderer.enabled = false;
				menu2obj.renderer.enabled = true;
				uIndex = levelchoosed % 4;
				vIndex = levelchoosed / 4;
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
				LevelChoicePanel.renderer.sharedMaterial = LCMiPad[GameController.ActualWorld];
			}
			else{
				menuobj.renderer.material = menu2mat;
				uIndex = levelchoosed % 8;
				vIndex = levelchoosed / 8;
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
				LevelChoicePanel.renderer.sharedMaterial = LCM[GameController.ActualWorld];
			}
			}
					if (PlayerPrefs.GetInt("unlocked_South") == 1)
			if (GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(284 * o_script.multipw,238 * o_script.multiph + gen4Off / 2,32,32), mastered_img);
			else GUI.DrawTexture(new Rect(279,238,24,24), mastered_img);
			GUI.Label(new Rect(162 * o_script.multipw,256 * o_script.multiph + gen4Off / 2, 154 * o_script.multipw, 20 * o_script.multiph), "medium - rookie", microTextStyle);
	if(GUI.Button (new Rect(14 * o_script.multipw,163 * o_script.multiph, 154 * o_script.multipw, 58 * o_script.multiph), new GUIContent("WEST","Advanced level"), greenStyle) && clickTimer > 30) {
	isLoading = true;
								oldScreen = actualScreen;
								actualScreen = 6;
				GameController.ActualWorld = 1;
				GameController.ActualLevel = 1;
								levelchoosed = 0;
				clickTimer = 0;
				scrollPosition.y = 0;
				if (GameController.OFLoggedIn)
				{
					GameController.PlayerRank = 0;
					GameController.PlayerScore = "-";
					GameController.numScorePage = 1;
					isRankDownloading = true;
					rankTimeout = 1;
					GameController.longString = "Downloading data...";
					GameController.shortString = "...";
					OpenFeint.GetHighScoresForLoggedInUserWithPageSize(GameController.OFLBcode[0][GameController.ActualWorld],1);
				}
				else GameController.longString =  "You are offline,\ncheck the internet\nconnection.";		if(GameController.oniPad || GameController.fourthGen){	
				menuobj.renderer.enabled = false;
				menu2obj.renderer.enabled = true;
				uIndex = levelchoosed % 4;
				vIndex = levelchoosed / 4;
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
				LevelChoicePanel.renderer.sharedMaterial = LCMiPad[GameController.ActualWorld];
			}
			else{
				menuobj.renderer.material = menu2mat;
				uIndex = levelchoosed % 8;
				vIndex = levelchoosed / 8;
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
				LevelChoicePanel.renderer.sharedMaterial = LCM[GameController.ActualWorld];
			}
 				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
			}
			if (PlayerPrefs.GetInt("unlocked_West") == 1)
			if (GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(136 * o_script.multipw,173 * o_script.multiph + gen4Off / 2,32,32), mastered_img);
			else GUI.DrawTexture(new Rect(131,173,24,24), mastered_img);
			GUI.Label(new Rect(14 * o_script.multipw,198 * o_script.multiph + gen4Off / 2, 154 * o_script.multipw, 20 * o_script.multiph), "hard - tough", microTextStyle);
	if(GUI.Button (new Rect(162 * o_script.multipw, 105 * o_script.multiph, 154 * o_script.multipw, 58 * o_script.multiph), new GUIContent("NORTH","Expert level"), greenStyle) && clickTimer > 30) {
	isLoading = true;
								oldScreen = actualScreen;
								actualScreen = 7;
												GameController.ActualWorld = 2;
				GameController.ActualLevel = 1;
								levelchoosed = 0;
				clickTimer = 0;
				scrollPosition.y = 0;
				if (GameController.OFLoggedIn)
				{
					GameController.PlayerRank = 0;
					GameController.PlayerScore = "-";
					GameController.numScorePage = 1;
					isRankDownloading = true;
					rankTimeout = 1;
					GameController.longString = "Downloading data...";
					GameController.shortString = "...";
					OpenFeint.GetHighScoresForLoggedInUserWithPageSize(GameController.OFLBcode[0][GameController.ActualWorld],1);
				}
				else GameController.longString =  "You are offline,\ncheck the internet\nconnection.";		if(GameController.oniPad || GameController.fourthGen){	
				menuobj.renderer.enabled = false;
				menu2obj.renderer.enabled = true;
				uIndex = levelchoosed % 4;
				vIndex = levelchoosed / 4;
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
				LevelChoicePanel.renderer.sharedMaterial = LCMiPad[GameController.ActualWorld];
			}
			else{
				menuobj.renderer.material = menu2mat;
				uIndex = levelchoosed % 8;
				vIndex = levelchoosed / 8;
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
				LevelChoicePanel.renderer.sharedMaterial = LCM[GameController.ActualWorld];
			}
 				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
			}
			GUI.Label(new Rect(160 * o_script.multipw,140 * o_script.multiph + gen4Off / 2, 154 * o_script.multipw, 20 * o_script.multiph), "extreme - master", microTextStyle);
			// SPACE skips the clickTimer check.
			if(GUI.Button (new Rect(162 * o_script.multipw,20 * o_script.multiph, 154 * o_script.multipw, 58 * o_script.multiph), new GUIContent("SPACE","Out in the deep space"), greenStyle)) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				// On the device, the Space world needs the level add-on flag and a genuine app,
				// and otherwise the purchase window opens. In other players the check is skipped.
				if ((PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockLevels") == 0 || !iPhoneUtils.isApplicationGenuine) && Application.platform == RuntimePlatform.IPhonePlayer)
				{
					promptLockShow = true;
				}
				else
				{
		isLoading = true;
								oldScreen = actualScreen;
								actualScreen = 9;
				GameController.ActualWorld = 4;
				GameController.ActualLevel = 1;
								levelchoosed = 0;
				clickTimer = 0;
				scrollPosition.y = 0;
				if (GameController.OFLoggedIn)
				{
					GameController.PlayerRank = 0;
					GameController.PlayerScore = "-";
					GameController.numScorePage = 1;
					isRankDownloading = true;
					rankTimeout = 1;
					GameController.longString = "Downloading data...";
					GameController.shortString = "...";
					OpenFeint.GetHighScoresForLoggedInUserWithPageSize(GameController.OFLBcode[0][GameController.ActualWorld],1);
				}
				else GameController.longString =  "You are offline,\ncheck the internet\nconnection.";		if(GameController.oniPad || GameController.fourthGen){	
				menuobj.renderer.enabled = false;
				menu2obj.renderer.enabled = false;
				menu3obj.renderer.enabled = true;
				uIndex = levelchoosed % 4;
				vIndex = levelchoosed / 4;
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
				LevelChoicePanel.renderer.sharedMaterial = LCMiPad[GameController.ActualWorld];
			}
			else{
				// Phones show the Space mesh material with its texture tiled twice in each
				// direction.
				Vector2 newval = new Vector2();
				menuobj.renderer.material = menu3mat;
				newval.x = 2;
				newval.y = 2;
				menuobj.renderer.sharedMaterial.SetTextureScale ( "_MainTex", newval);
				uIndex = levelchoosed % 8;
				vIndex = levelchoosed / 8;
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
				LevelChoicePanel.renderer.sharedMaterial = LCM[GameController.ActualWorld];
			}
				}
			}
				// The lock icon follows the same add-on test, but without the platform check.
				if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockLevels") == 0 || !iPhoneUtils.isApplicationGenuine)
					if (GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(279 * o_script.multipw,7 * o_script.multiph,90,90), red_lock_img);
					else GUI.DrawTexture(new Rect(279, 7, 50,50), red_lock_img);
			if (PlayerPrefs.GetInt("unlocked_Space") == 1)
			if (GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(284 * o_script.multipw,29 * o_script.multiph + gen4Off / 2,32,32), mastered_img);
			else GUI.DrawTexture(new Rect(279,29,24,24), mastered_img);
// Back to the main page: the login bar is restarted from hidden, the point light comes back on,
// and the menu ball is lifted 5 units and moved to x 3. The ball meshes return through Update's
// angle test.
if(GUI.Button (new Rect(20 * o_script.multipw,270 * o_script.multiph + ipadbutoff,100 * o_script.multipw, 44 * o_script.multiph), new GUIContent("BACK","back to main")) && clickTimer > 30) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
								inLoginOff = -49;
								inOutSwitch = false;
				isLoading = true;
							oldScreen = actualScreen;
							actualScreen = 0;
				clickTimer = 0;
			PointLight.light.enabled = true;
			float yee =  plt.transform.position.y + 5;
			Vector3 pltPos = plt.transform.position;
			pltPos.y = yee;
			plt.transform.position = pltPos;
			int xee =  3;
			pltPos = plt.transform.position;
			pltPos.x = xee;
			plt.transform.position = pltPos;
			}
// Tutorial: world 5, level 1. The lock image and loading picture reference are dropped and garbage
// is collected before the tutorial scene loads.
if(GUI.Button (new Rect(360 * o_script.multipw,270 * o_script.multiph + ipadbutoff, 100 * o_script.multipw, 58 * o_script.multiph), new GUIContent("TUTORIAL","launch tutorial"))) {
if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
	GameController.ActualWorld = 5;
    GameController.ActualLevel = 1;
	hasLoadStarted = true;
	red_lock_img = null;
	GameController.smartDeviceLoadPic = null;
	if (GameController.oniPad) GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("loading_ipad");
	else if (GameController.fourthGen) GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("loading_iphone4");
	else GameController.smartDeviceLoadPic = (Texture2D) Resources.Load("loading_iphone");
	GC.Collect();
	Application.LoadLevel("DummyTutorial");
			}
		}
			break;
			case 2:
							// Autoscroll: 50 * fixedDeltaTime per OnGUI call, which is 1 pixel per
							// call at the default 0.02-second step. It wraps to the top past 1150
							// scaled pixels.
							scrollPosition.y = scrollPosition.y + Time.fixedDeltaTime * 50;
							if (scrollPosition.y > 1150 * o_script.multiph) scrollPosition.y = 0;
							if (GameController.oniPad || GameController.fourthGen) GUI.Label(new Rect(Screen.width - 370,-4 - gen4Off / 5, 360, 32), "universal build 1.3.2", microTextStyle);
							else GUI.Label(new Rect(Screen.width - 131,0, 130, 24), "universal build v1.3.2", microTextStyle);
							scrollPosition = GUI.BeginScrollView(new Rect (0 * o_script.multipw,124 * o_script.multiph,485 * o_script.multipw,150 * o_script.multiph), scrollPosition, new Rect(0, 0, 396 * o_script.multipw, 1320 * o_script.multiph));
							string txt = null;
							// Leading newlines start the text below the top of the view.
							txt = "\n\n\n\n\n\n\n" +
							"Developed by Placeholder Interactive\n\n" +
							"Game Concept Game Design WIP:\n" +
							" Alex Rivera - Sam Carter\n\n" +
							"Programming:\n" +
							"Alex Rivera\n\n" +
							"Graphic:\n" +
							"Sam Carter\n\n" +
							"Music/Sfx:\n" +
							" Alex Rivera\n\n" +
							"Level Design:\n" +
							"Sam Carter\n\n" +
							"Marketing:\n" +
							"Sam Carter, Alex Rivera\n\n" +
							"Product Management:\n" +
							"Jordan Hale, Morgan Lee\n\n" +
							"QA & Beta testing:\n" +
							"Casey Moore\n\n" +
							"Beta tester:\n" +
							"Ben,Leo,Adam,Dan,Owen\n\n" +
							"Thanks to:\n" +
							" Apple,OpenFeint,Paul,Mark,Ivo,Elio,Kyle,Aldo,Tom\nNina,Leo,Vera,Boris,Emma,Reviewer,AdamQZ\n and all our families and buddies who supported us.\n\n\n";
							GUI.Label(new Rect(0 * o_script.multipw + ipadbutoff / 2,4 * o_script.multiph,476 * o_script.multipw, 1300 * o_script.multiph), txt);
							GUI.EndScrollView();
			// While the website prompt is open, it replaces the WEBSITE and BACK buttons.
			if (promptShow)
			{
				useGUILayout = true;
				getRect = GUI.Window(0, getRect, PromptInet, "Connect with Safari to visit the official game website");
			}
			else
			{
if(GUI.Button (new Rect(360 * o_script.multipw,270 * o_script.multiph + ipadbutoff, 100 * o_script.multipw, 44 * o_script.multiph), "WEBSITE") && clickTimer > 25) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				if (promptActive) promptShow = true;
				else Application.OpenURL("http://www.madoball3d.example");
			}
			
if(GUI.Button (new Rect(20 * o_script.multipw,270 * o_script.multiph + ipadbutoff, 100 * o_script.multiph, 44 * o_script.multiph), "BACK") && clickTimer > 30) {
if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				inLoginOff = -49;
				inOutSwitch = false;
				isLoading = true;
							oldScreen = actualScreen;
							actualScreen = 0;
			float yee =  plt.transform.position.y + 5;
			Vector3 pltPos = plt.transform.position;
			pltPos.y = yee;
			plt.transform.position = pltPos;
			int xee =  3;
			pltPos = plt.transform.position;
			pltPos.x = xee;
			plt.transform.position = pltPos;
				PointLight.light.enabled = true;
			}
			}
			break;
			
			
			case 3:
				int xvalue = 30;
			// The choose-ball toggle appears only with the marble add-on on a genuine app, or in
			// the editor. The && binds before the ||.
			if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockMarbles") == 1 && iPhoneUtils.isApplicationGenuine || Application.isEditor)
			{
			if (GameController.alwaysChooseBall == 1) alwaysChooseBall = true;
			else alwaysChooseBall = false;
			if(GameController.oniPad || GameController.fourthGen) alwaysChooseBall = GUI.Toggle(new Rect(35 * o_script.multipw, 127 * o_script.multiph + ipadbutoff, 100, 30), alwaysChooseBall, "always choose ball before race");
			else alwaysChooseBall = GUI.Toggle(new Rect(20 * o_script.multipw, 127 * o_script.multiph + ipadbutoff, 78, 24), alwaysChooseBall, "always choose ball before race");
			if (alwaysChooseBall) GameController.alwaysChooseBall = 1;
			else GameController.alwaysChooseBall = 0;
			}
			// The toggle edits a bool copy, and the result is written back as 0 or 1.
			if (GameController.allowSmoothing == 1) allowSmoothing = true;
			else allowSmoothing = false;
			if(GameController.oniPad || GameController.fourthGen) allowSmoothing = GUI.Toggle(new Rect(35 * o_script.multipw, 220 * o_script.multiph + ipadbutoff, 100, 30), allowSmoothing, "enable input smoothing");
			else allowSmoothing = GUI.Toggle(new Rect(20 * o_script.multipw, 220 * o_script.multiph + ipadbutoff, 78, 24), allowSmoothing, "enable input smoothing");
			if (allowSmoothing) GameController.allowSmoothing = 1;
			else GameController.allowSmoothing = 0;
			// While smoothing is off, its value is held at 20 during this page. BACK stores 0
			// instead.
			if (allowSmoothing == false) GameController.Smoothing = 20f;
			// Kept so that music is stopped or started only when the slider actually moved.
			float oldMusicLevel = GameController.MusicLevel;
                        GUI.Label(new Rect(((float) (142 - xvalue)) * o_script.multipw,122 * o_script.multiph + ipadbutoff, 200 * o_script.multipw,24 * o_script.multiph), "Sfx Volume", hotAreaStyle);
			GameController.SoundLevel = GUI.HorizontalSlider(new Rect(((float) (255) - ipadbutoff * 2) * o_script.multipw - xvalue,126 * o_script.multiph + ipadbutoff, 150 * o_script.multipw, 28 * o_script.multiph), GameController.SoundLevel, 0.0F, 1.0F);
   			GUI.Label(new Rect(((float) (142 - xvalue)) * o_script.multipw,166 * o_script.multiph + ipadbutoff, 200 * o_script.multipw,24 * o_script.multiph), "Music Volume", hotAreaStyle);
			GameController.MusicLevel = GUI.HorizontalSlider(new Rect(((float) (255) - ipadbutoff * 2) * o_script.multipw - xvalue,170 * o_script.multiph + ipadbutoff, 150 * o_script.multipw, 28 * o_script.multiph), GameController.MusicLevel, 0.0F, 1.0F);
			// Greys out and disables the smoothness controls while smoothing is off.
			GUI.enabled = allowSmoothing;
			GUI.Label(new Rect(((float) (142 - xvalue)) * o_script.multipw,210 * o_script.multiph + ipadbutoff, 200 * o_script.multipw,25 * o_script.multiph), "Smoothness", hotAreaStyle);
			GameController.Smoothing = GUI.HorizontalSlider(new Rect(((float) (255) - ipadbutoff * 2) * o_script.multipw - xvalue,214 * o_script.multiph + ipadbutoff, 150 * o_script.multipw, 28 * o_script.multiph), GameController.Smoothing, 10.0F, 5.0F); 	
			GUI.enabled = true;
			// Music volume follows the slider on every call. On a change, 0 stops the track, and
			// any other value starts it if silent, except on the older generations that Start also
			// excludes.
			audio.volume = GameController.MusicLevel;
		if (oldMusicLevel != GameController.MusicLevel)
		if (audio.volume == 0) audio.Stop();
		else
		{
			if (!audio.isPlaying && iPhoneSettings.generation != iPhoneGeneration.iPodTouch1Gen && iPhoneSettings.generation != iPhoneGeneration.iPodTouch2Gen && iPhoneSettings.generation != iPhoneGeneration.iPhone3G && iPhoneSettings.generation != iPhoneGeneration.iPhone) audio.Play();
		}
 
 			GUI.Label(new Rect(100 * o_script.multipw,240 * o_script.multiph + ipadbutoff - gen4Off / 3, 290 * o_script.multipw + ipadbutoff * 2,80 * o_script.multiph), "calibrate by touching the icon below\nwhile the device rests on a flat surface", microTextStyle);
			// Invisible hot area over the calibration icon. It plays the bubble sound and asks
			// GameController to recalibrate the accelerometer.
			if(GUI.Button (new Rect(215 * o_script.multipw,270 * o_script.multiph, 50 * o_script.multipw, 50 * o_script.multiph), string.Empty ,hotAreaStyle)) {
				if (!GUIBolla.audio.isPlaying) GUIBolla.audio.Play();
				o_script.CalibrateAccelerometer();  
			}
// BACK saves every option and the stored hydrogen and consumable counts to PlayerPrefs, then
// returns to the main page.
if(GUI.Button (new Rect(20 * o_script.multipw,270 * o_script.multiph + ipadbutoff, 100 * o_script.multipw,44 * o_script.multiph), "BACK") && clickTimer > 50) {
				if (GameController.CameraTilt) GameController.CameraTiltBolInt = 1;
				else GameController.CameraTiltBolInt = 0;
				if (allowSmoothing == false) GameController.Smoothing = 0F;
				PlayerPrefs.SetFloat("CamSensi", GameController.CamSensib);
				PlayerPrefs.SetFloat("Sensit", GameController.Sensib);
				PlayerPrefs.SetFloat("BallMass", GameController.BallMass);
				PlayerPrefs.SetFloat("Smoothing", GameController.Smoothing);
				PlayerPrefs.SetInt("CameraTiltBolInt", GameController.CameraTiltBolInt);
				PlayerPrefs.SetFloat("SoundLevel", GameController.SoundLevel);
				PlayerPrefs.SetFloat("MusicLevel", GameController.MusicLevel);
				PlayerPrefs.SetInt("PhysMat", GameController.PhysMat);
				PlayerPrefs.SetInt("aCB", GameController.alwaysChooseBall);
				PlayerPrefs.SetInt("aSM", GameController.allowSmoothing);
				PlayerPrefs.SetInt("hAR", GameController.hAutoRefill);
				PlayerPrefs.SetInt("NumTvL", GameController.TotalHydrogen);
				PlayerPrefs.SetInt("NumSvL", GameController.HydrogenLeft);
				PlayerPrefs.SetInt("Sfxtc",GameController.hTankCapacity);
				PlayerPrefs.SetInt("NumDsL", GameController.numDjLeft);
				PlayerPrefs.SetInt("NumFaL", GameController.numAbLeft);
				inLoginOff = -49;
				inOutSwitch = false;
				isLoading = true;
							oldScreen = actualScreen;
							actualScreen = 0;
			GUIBolla.guiTexture.enabled = false;
			GUIRadar.guiTexture.enabled = false;
			float yee =  plt.transform.position.y + 5;
			Vector3 pltPos = plt.transform.position;
			pltPos.y = yee;
			plt.transform.position = pltPos;
			int xee =  3;
			pltPos = plt.transform.position;
			pltPos.x = xee;
			plt.transform.position = pltPos;
				PointLight.light.enabled = true;
				MainCam.audio.volume = GameController.SoundLevel;
				MainCam.audio.maxVolume = GameController.SoundLevel;
				MainCam.audio.PlayOneShot(DirLight.audio.clip);
			}
// DEFAULTS restores the default option values and saves them. Audio takes effect at once through
// the camera's source.
if(GUI.Button (new Rect(360 * o_script.multipw,270 * o_script.multiph + ipadbutoff, 100 * o_script.multipw, 60 * o_script.multiph), "DEFAULTS") && clickTimer > 30) {
				GameController.Sensib = 30.0F;
				GameController.CameraTilt = true;
				GameController.CameraTiltBolInt = 1;
				GameController.CamSensib = 20.0F;
				GameController.Smoothing = 20.0F;
				GameController.BallMass = 20.0F;
				GameController.PhysMat = 0;
				GameController.SoundLevel = 0.5F;
				GameController.MusicLevel = 0.25F;
				GameController.allowSmoothing = 0;
				GameController.alwaysChooseBall = 1;
				PlayerPrefs.SetFloat("CamSensi", GameController.CamSensib);
				PlayerPrefs.SetFloat("Sensit", GameController.Sensib);
				PlayerPrefs.SetFloat("BallMass", GameController.BallMass);
				PlayerPrefs.SetFloat("Smoothing", GameController.Smoothing);
				PlayerPrefs.SetInt("CameraTiltBolInt", GameController.CameraTiltBolInt);
				PlayerPrefs.SetInt("PhysMat", GameController.PhysMat);
				PlayerPrefs.SetFloat("SoundLevel", GameController.SoundLevel);
				PlayerPrefs.SetFloat("MusicLevel", GameController.MusicLevel);
				PlayerPrefs.SetInt("aCB", GameController.alwaysChooseBall);
				PlayerPrefs.SetInt("aSM", GameController.allowSmoothing);
				MainCam.audio.volume = GameController.SoundLevel;
				MainCam.audio.maxVolume = GameController.SoundLevel;
				MainCam.audio.PlayOneShot(DirLight.audio.clip);
			}
			break;
			// Placeholder page. Both buttons return to the main page.
			case 4:
							GUI.Label(new Rect(140,120,220,20), "Under Construction");
if(GUI.Button (new Rect(270,250,120,44), "Hall of Fame")) {
				isLoading = true;
							oldScreen = actualScreen;
							actualScreen = 0;
			PointLight.light.enabled = true;
				MainCam.audio.PlayOneShot(DirLight.audio.clip);
			}
if(GUI.Button (new Rect(30,250, 120, 44), "BACK")) {
				isLoading = true;
							oldScreen = actualScreen;
							actualScreen = 0;
			PointLight.light.enabled = true;
				MainCam.audio.PlayOneShot(DirLight.audio.clip);
			}
			break;
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
			string leaderboardId = null;
			// With the marble add-on, and always-choose-ball on, the button opens the ball
			// chooser. Otherwise it loads the game scene directly.
			if ((PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockMarbles") == 1 && iPhoneUtils.isApplicationGenuine || Application.isEditor) && GameController.alwaysChooseBall != 0)
			{
				if(GUI.Button (new Rect(281 * o_script.multipw,205 * o_script.multiph - ipadbutoff, 150 * o_script.multipw, 58 * o_script.multiph), new GUIContent("CHOOSE","play this level"), greenStyle)) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				// ActualLevel is one-based. The break ends this page's drawing for the call,
				// because the load has begun.
				GameController.ActualLevel = levelchoosed + 1;
				DirLight.light.intensity = 0.0F;
				hasLoadStarted = true;
				Application.LoadLevel("ChooseBall");
				break;
			}
			}
			else
			{
if(GUI.Button (new Rect(281 * o_script.multipw,205 * o_script.multiph - ipadbutoff, 150 * o_script.multipw, 58 * o_script.multiph), new GUIContent("PLAY", "play this level"), greenStyle)) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				GameController.ActualLevel = levelchoosed + 1;
				DirLight.light.intensity = 0.0F;
				hasLoadStarted = true;
				Application.LoadLevel("DummyScene");
				break;
			}
			}
// NEXT wraps from track 7 back to 0, resets the rank and requests the player's own score on the
// new track's leaderboard.
if(GUI.Button (new Rect(362 * o_script.multipw, 140 * o_script.multiph + ipadbutoff ,60 * o_script.multipw, 36 * o_script.multiph),new GUIContent(" NEXT >","next track"), redSmallStyle)) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				levelchoosed = levelchoosed + 1;
				if (levelchoosed == 8) levelchoosed = 0;
				GameController.ActualLevel = levelchoosed + 1;
				scrollPosition.y = 0;
				if (GameController.OFLoggedIn)
				{
					GameController.PlayerRank = 0;
					GameController.PlayerScore = "-";
					GameController.firstOnActualTrackName = "-";
					GameController.firstOnActualTrackScore = "-";
					GameController.numScorePage = 1;
					isRankDownloading = true;
					rankTimeout = 1;
					GameController.longString = "Downloading data...";
					GameController.shortString = "...";
					OpenFeint.GetHighScoresForLoggedInUserWithPageSize(GameController.OFLBcode[levelchoosed][GameController.ActualWorld],1);
				}
				else GameController.longString =  "You are offline,\ncheck the internet\nconnection.";			
			// Recomputes the atlas tile. Tablets use 4 columns and phones 8.
			if(GameController.oniPad || GameController.fourthGen){	
				uIndex = levelchoosed % 4;
				vIndex = levelchoosed / 4;
			}
			else{
				uIndex = levelchoosed % 8;
				vIndex = levelchoosed / 8;
			}
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
			}
// PREV wraps from track 0 to 7. Otherwise it behaves like NEXT.
if(GUI.Button (new Rect(278 * o_script.multipw + ipadbutoff, 140 * o_script.multiph + ipadbutoff,60 * o_script.multipw, 36 * o_script.multiph),new GUIContent("< PREV ","previous track"), redSmallStyle)) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				levelchoosed = levelchoosed - 1;
				if (levelchoosed == -1) levelchoosed = 7;
				GameController.ActualLevel = levelchoosed + 1;
				scrollPosition.y = 0;
				if (GameController.OFLoggedIn)
				{
					GameController.PlayerRank = 0;
					GameController.PlayerScore = "-";
					GameController.firstOnActualTrackName = "-";
					GameController.firstOnActualTrackScore = "-";
					GameController.numScorePage = 1;
					isRankDownloading = true;
					rankTimeout = 1;
					GameController.longString = "Downloading data...";
					GameController.shortString = "...";
					OpenFeint.GetHighScoresForLoggedInUserWithPageSize(GameController.OFLBcode[levelchoosed][GameController.ActualWorld],1);
				}
				else GameController.longString =  "You are offline,\ncheck the internet\nconnection.";		if(GameController.oniPad || GameController.fourthGen){	
				uIndex = levelchoosed % 4;
				vIndex = levelchoosed / 4;
			}
			else{
				uIndex = levelchoosed % 8;
				vIndex = levelchoosed / 8;
			}
				uvoffset = new Vector2(uIndex * size2.x, 1 - size2.y - vIndex * size2.y);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureOffset ( "_MainTex", uvoffset);
				LevelChoicePanel.renderer.sharedMaterial.SetTextureScale ( "_MainTex", size2);
			}
// Opens the OpenFeint dashboard on this track's leaderboard, OFLBcode[track][world].
if (GUI.Button(new Rect(192 * o_script.multipw + ipadbutoff, 52 * o_script.multiph + ipadbutoff, 32 * o_script.multipw, 32 * o_script.multiph),string.Empty,microOFStyle)) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				
					leaderboardId = GameController.OFLBcode[levelchoosed][GameController.ActualWorld];
				OpenFeint.LaunchDashboardWithLeaderboardID(leaderboardId);
			}
// Back to world selection: pending downloads and spinners are cleared, then the world-choice mesh
// or material is restored. Leaving Space first hides the Space mesh.
if(GUI.Button (new Rect(20 * o_script.multipw,270 * o_script.multiph+ ipadbutoff,100 * o_script.multipw, 44 * o_script.multiph), new GUIContent("BACK","back to world selection"))) {
	if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				isLoading = true;
				oldScreen = actualScreen;
				isRankDownloading = false;
				isScoreDownloading = false;
				GUIDownloading.active = false;
				GUIRankloading.active = false;
				rankTimeout = 0;
				if (actualScreen == 9)																										
					if (GameController.oniPad || GameController.fourthGen)
					{
						menu3obj.renderer.enabled = false;
						menu2obj.renderer.enabled = true;
					}
					else menu2obj.renderer.material = menu2mat;
				actualScreen = 1;
				if(GameController.oniPad || GameController.fourthGen){	
					menu2obj.renderer.enabled = false;
					menuobj.renderer.enabled = true;
				}
				else menuobj.renderer.material = menumat;
			}
			string localBest = null;
			string targetTime = null;
			string trackName = null;
			trackName = GameController.altName[levelchoosed][GameController.ActualWorld];
			// Target time packed as minutes * 10000 + seconds * 100 + hundredths. Example: 12345
			// gives 1 minute, 23 seconds and 45 hundredths, shown as 1'23''.45.
			int targetScore = GameController.pScore[levelchoosed][GameController.ActualWorld];
			int minutes = targetScore / 10000;
			int seconds = (targetScore - minutes * 10000) / 100;
			int hundredths = (targetScore - minutes * 10000 - seconds * 100);
			targetTime = 			minutes + "\'" + seconds + "''" + "." + hundredths;
			string unlockedKey = null;
			string timeKey = null;
			if (GameController.OFLoggedIn) 
			{
				if (GameController.PlayerRank > 0)
				{
					string lastTwo = null;
					// Suffix from the last digit, except that numbers ending in 11 to 13 take th.
					// Examples: 1st, 22nd, 112th. A rank of 0 never reaches here.
					getOrdinal = GameController.PlayerRank.ToString();
					lastChar = getOrdinal.Substring(getOrdinal.Length - 1, 1);
					ordinal = int.Parse(lastChar);
					if(getOrdinal.Length > 1) {
					lastTwo = getOrdinal.Substring(getOrdinal.Length - 2, 2);
						if (int.Parse(lastTwo) < 11 || int.Parse(lastTwo) > 13)
						{
							switch (ordinal)
							{
								case 1: OrdStr = "st"; break;
								case 2: OrdStr = "nd"; break;
								case 3: OrdStr = "rd"; break;
								default: OrdStr = "th"; break;
							}
						}
						else OrdStr = "th";
					}
					else
					{
						switch (ordinal)
						{
						case 1: OrdStr = "st"; break;
						case 2: OrdStr = "nd"; break;
						case 3: OrdStr = "rd"; break;
						default: OrdStr = "th"; break;
						}
					}
					GUI.Label(new Rect(108 * o_script.multipw,86 * o_script.multiph + ipadbutoff / 3,80 * o_script.multipw,30 * o_script.multiph),GameController.PlayerRank + OrdStr, whiteTextStyle);
				}
				else if (!isRankDownloading) GUI.Label(new Rect(108 * o_script.multipw,86 * o_script.multiph + ipadbutoff / 3,80 * o_script.multipw,30 * o_script.multiph),"Not Ranked", whiteTextStyle);
			}
				// Drawing the name in black one pixel lower and to the right, then in white, gives
				// it a drop shadow.
				GUI.Label(new Rect(51 * o_script.multipw,53 * o_script.multiph + ipadbutoff / 4,150 * o_script.multipw,30 * o_script.multiph),trackName, blackTextStyle);
				GUI.Label(new Rect(50 * o_script.multipw,52 * o_script.multiph + ipadbutoff / 4,150 * o_script.multipw,30 * o_script.multiph),trackName, whiteTextStyle);
				GUI.Label(new Rect(8 * o_script.multipw,131 * o_script.multiph + ipadbutoff / 3,150 * o_script.multipw,30 * o_script.multiph),"Target Time", whiteTextStyle);
				GUI.Label(new Rect(138 * o_script.multipw,128 * o_script.multiph + ipadbutoff / 3,150 * o_script.multipw,30 * o_script.multiph),targetTime, greenTextStyle);
				// Per-track keys join the world string and the one-based track number. Track index
				// 2 uses the world string followed by "3_unlocked" and "3_time".
				unlockedKey = GameController.WorldStrings[GameController.ActualWorld] + (levelchoosed + 1) + "_unlocked";
				// Offline, the locally saved best time is shown. It is red until the track's
				// unlocked key is 1.
				if (!GameController.OFLoggedIn)
				{
					timeKey = GameController.WorldStrings[GameController.ActualWorld] + (levelchoosed + 1) + "_time";
					localBest = PlayerPrefs.GetString(timeKey);
					if (localBest == String.Empty) localBest = "not set yet";
					GUI.Label(new Rect(-13 * o_script.multipw, 109 * o_script.multiph + ipadbutoff / 3,180 * o_script.multipw,30 * o_script.multiph),"Local Best", whiteTextStyle);
					GUI.Label(new Rect(138 * o_script.multipw,106 * o_script.multiph + ipadbutoff / 4,180 * o_script.multipw,30 * o_script.multiph),localBest, PlayerPrefs.GetInt(unlockedKey) == 0 ? redTextStyle : greenTextStyle);
				}
				else
				{
				GUI.Label(new Rect(3 * o_script.multipw,86 * o_script.multiph + ipadbutoff / 3,150 * o_script.multipw,30 * o_script.multiph),"Your Rank", whiteTextStyle);
				GUI.Label(new Rect(-7 * o_script.multipw,109 * o_script.multiph + ipadbutoff / 3,180 * o_script.multipw,30 * o_script.multiph),"Your Record", whiteTextStyle);
				GUI.Label(new Rect(138 * o_script.multipw,106 * o_script.multiph + ipadbutoff / 4,180 * o_script.multipw,30 * o_script.multiph),GameController.PlayerScore, greenTextStyle);
				}
				if (PlayerPrefs.GetInt(unlockedKey) == 1)
				if (GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(412 * o_script.multipw,37 * o_script.multiph,32,32), mastered_img);
				else GUI.DrawTexture(new Rect(408,37,24,24), mastered_img);
				if (GameController.OFLoggedIn)
				{
					// The friends filter toggle appears only when the player has friends. Changing
					// it resets the rank and requests the first page with the new filter.
					if (GameController.OFHasFriends)
					{
						if(GameController.oniPad || GameController.fourthGen) ShowFriends = GUI.Toggle(new Rect(83 * o_script.multipw, 245 * o_script.multiph, 100, 30), ShowFriends, string.Empty, (GUIStyle)"friendsToggle");
						else ShowFriends = GUI.Toggle(new Rect(83 * o_script.multipw, 242 * o_script.multiph, 78, 24), ShowFriends, string.Empty, (GUIStyle)"friendsToggle");
						if(ShowFriends != oldShowFriends)
						{
							GameController.PlayerRank = 0;
							GameController.numScorePage = 1;
							isRankDownloading = true;
							rankTimeout = 1;
							GameController.longString = "Downloading data...";
							GameController.shortString = "...";
							OpenFeint.GetHighScoreForLeaderboardID(GameController.OFLBcode[levelchoosed][GameController.ActualWorld],GameController.numScorePage,ShowFriends);
							scrollPosition.y = 0;
							oldShowFriends = ShowFriends;
						}
					}
					// Previous page: drawn only beyond page 1. It requests the page below.
					if (GameController.numScorePage > 1 && GUI.Button(new Rect(31 * o_script.multipw + ipadbutoff / 5 - gen4Off / 5, 236 * o_script.multiph + ipadbutoff / 1.5f,30 * o_script.multipw, 36 * o_script.multiph), " <", redSmallStyle) && GameController.numScorePage > 1) {
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
							GameController.numScorePage--;
						GameController.longString = "Downloading data...";
						GameController.shortString = "...";
						isScoreDownloading = true;
						scrollPosition.y = 0;
						OpenFeint.GetHighScoreForLeaderboardID(GameController.OFLBcode[levelchoosed][GameController.ActualWorld],GameController.numScorePage,ShowFriends);
					}
					// Next page: always drawn, but it acts only below page 40.
					if(GUI.Button (new Rect(178 * o_script.multipw, 236 * o_script.multiph + ipadbutoff / 1.5f,30 * o_script.multipw, 36 * o_script.multiph), " >", redSmallStyle) && GameController.numScorePage < 40) {
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
							GameController.numScorePage++;
						GameController.longString = "Downloading data...";
						GameController.shortString = "...";
						isScoreDownloading = true;
						scrollPosition.y = 0;
						OpenFeint.GetHighScoreForLeaderboardID(GameController.OFLBcode[levelchoosed][GameController.ActualWorld],GameController.numScorePage,ShowFriends);
					}
				}
			// Score list scroll view. Its content height grows with gen4Off on fourth-generation
			// phones.
			scrollPosition = GUI.BeginScrollView (new Rect (31 * o_script.multipw + ipadbutoff / 10 - gen4Off / 2, 158 * o_script.multiph, 189 * o_script.multipw + gen4Off / 3, 85 * o_script.multiph), scrollPosition, new Rect(0, 0, 179 * o_script.multipw, (325 + gen4Off)  * o_script.multiph));
			// Worlds 1 and 4 use different label styles and offsets for the score text.
			if (GameController.ActualWorld == 1 || GameController.ActualWorld == 4)
			{
				GUI.Label(new Rect(gen4Off / 12 + GameController.ActualWorld / 2,0,(118 + ipadbutoff * 3.15f - GameController.ActualWorld / 8 + gen4Off * 0.685f) * o_script.multipw, (325 + gen4Off * (16f / 3f)) * o_script.multiph), GameController.longString, (GUIStyle) "whiteScoreStyle");
				GUI.Label(new Rect(118 * o_script.multipw - gen4Off * 0.2f,0,71 * o_script.multipw, (325 + gen4Off * 3) * o_script.multiph), GameController.shortString, (GUIStyle) "whiteMicroStyle");
			}
else{
				GUI.Label(new Rect(gen4Off / 12, 0,(118 + ipadbutoff * 3.15f + gen4Off * 0.685f) * o_script.multipw, (325 + gen4Off * (16f / 3f)) * o_script.multiph), GameController.longString, (GUIStyle) "scorestext");
				GUI.Label(new Rect(118 * o_script.multipw,0,71 * o_script.multipw, (325 + gen4Off * (16f / 3f)) * o_script.multiph), GameController.shortString, (GUIStyle) "microtext");
			}
			GUI.EndScrollView ();
			break;
			
			case 14:
			string titleText = null;
				// Counts up from the SHOP press. At 100 it stops and loads the store strings once.
				if (priceTimer > 0) priceTimer++;
					if (priceTimer == 100)
					{
					priceTimer = 0;
						// Reads price, title and description for the ten slots from PlayerPrefs
						// keys named Item<n>Price, Item<n>Title and Item<n>Descr.
						for (int item = 0; item < 10; item++)
						{
						string priceKey = "Item" + item + "Price";
						string titleKey = "Item" + item + "Title";
						string descrKey = "Item" + item + "Descr";
						GameController.priceShopItems[item] = PlayerPrefs.GetString(priceKey);
						GameController.titleShopItems[item] = PlayerPrefs.GetString(titleKey);
						GameController.descrShopItems[item] = PlayerPrefs.GetString(descrKey);
						// Short descriptions get trailing dots. Those of 65 characters or more are
						// cut to 62 plus an ellipsis, 65 in all.
						if (GameController.descrShopItems[item].Length < 65)
						for (int pad = 0; pad < 65 - GameController.descrShopItems[item].Length; pad++)
							GameController.descrShopItems[item] = GameController.descrShopItems[item] + ".";
						else GameController.descrShopItems[item] = GameController.descrShopItems[item].Substring(0,62) + "...";
						}
						// These fixed pair swaps reorder the loaded items into display slots.
						// After all of them, slots 0 to 9 hold the loaded items 7, 6, 8, 9, 3, 4,
						// 1, 0, 5, 2. The button switch below treats each slot as a fixed product,
						// so this order and that switch must agree.
						string swap = null;
						swap = GameController.priceShopItems[0];
						GameController.priceShopItems[0] = GameController.priceShopItems[7];
						GameController.priceShopItems[7] = swap;
						swap = GameController.titleShopItems[0];
						GameController.titleShopItems[0] = GameController.titleShopItems[7];
						GameController.titleShopItems[7] = swap;
						swap = GameController.descrShopItems[0];
						GameController.descrShopItems[0] = GameController.descrShopItems[7];
						GameController.descrShopItems[7] = swap;
						
						swap = GameController.priceShopItems[1];
						GameController.priceShopItems[1] = GameController.priceShopItems[6];
						GameController.priceShopItems[6] = swap;
						swap = GameController.titleShopItems[1];
						GameController.titleShopItems[1] = GameController.titleShopItems[6];
						GameController.titleShopItems[6] = swap;
						swap = GameController.descrShopItems[1];
						GameController.descrShopItems[1] = GameController.descrShopItems[6];
						GameController.descrShopItems[6] = swap;
						
						swap = GameController.priceShopItems[2];
						GameController.priceShopItems[2] = GameController.priceShopItems[6];
						GameController.priceShopItems[6] = swap;
						swap = GameController.titleShopItems[2];
						GameController.titleShopItems[2] = GameController.titleShopItems[6];
						GameController.titleShopItems[6] = swap;
						swap = GameController.descrShopItems[2];
						GameController.descrShopItems[2] = GameController.descrShopItems[6];
						GameController.descrShopItems[6] = swap;
						
						swap = GameController.priceShopItems[3];
						GameController.priceShopItems[3] = GameController.priceShopItems[6];
						GameController.priceShopItems[6] = swap;
						swap = GameController.titleShopItems[3];
						GameController.titleShopItems[3] = GameController.titleShopItems[6];
						GameController.titleShopItems[6] = swap;
						swap = GameController.descrShopItems[3];
						GameController.descrShopItems[3] = GameController.descrShopItems[6];
						GameController.descrShopItems[6] = swap;
						
						swap = GameController.priceShopItems[2];
						GameController.priceShopItems[2] = GameController.priceShopItems[8];
						GameController.priceShopItems[8] = swap;
						swap = GameController.titleShopItems[2];
						GameController.titleShopItems[2] = GameController.titleShopItems[8];
						GameController.titleShopItems[8] = swap;
						swap = GameController.descrShopItems[2];
						GameController.descrShopItems[2] = GameController.descrShopItems[8];
						GameController.descrShopItems[8] = swap;
						
						swap = GameController.priceShopItems[3];
						GameController.priceShopItems[3] = GameController.priceShopItems[9];
						GameController.priceShopItems[9] = swap;
						swap = GameController.titleShopItems[3];
						GameController.titleShopItems[3] = GameController.titleShopItems[9];
						GameController.titleShopItems[9] = swap;
						swap = GameController.descrShopItems[3];
						GameController.descrShopItems[3] = GameController.descrShopItems[9];
						GameController.descrShopItems[9] = swap;
						
						swap = GameController.priceShopItems[5];
						GameController.priceShopItems[5] = GameController.priceShopItems[8];
						GameController.priceShopItems[8] = swap;
						swap = GameController.titleShopItems[5];
						GameController.titleShopItems[5] = GameController.titleShopItems[8];
						GameController.titleShopItems[8] = swap;
						swap = GameController.descrShopItems[5];
						GameController.descrShopItems[5] = GameController.descrShopItems[8];
						GameController.descrShopItems[8] = swap;
						
						swap = GameController.priceShopItems[5];
						GameController.priceShopItems[5] = GameController.priceShopItems[6];
						GameController.priceShopItems[6] = swap;
						swap = GameController.titleShopItems[5];
						GameController.titleShopItems[5] = GameController.titleShopItems[6];
						GameController.titleShopItems[6] = swap;
						swap = GameController.descrShopItems[5];
						GameController.descrShopItems[5] = GameController.descrShopItems[6];
						GameController.descrShopItems[6] = swap;
						
						swap = GameController.priceShopItems[5];
						GameController.priceShopItems[5] = GameController.priceShopItems[4];
						GameController.priceShopItems[4] = swap;
						swap = GameController.titleShopItems[5];
						GameController.titleShopItems[5] = GameController.titleShopItems[4];
						GameController.titleShopItems[4] = swap;
						swap = GameController.descrShopItems[5];
						GameController.descrShopItems[5] = GameController.descrShopItems[4];
						GameController.descrShopItems[4] = swap;
					}
					// Every 201 calls, purchase flags are rechecked, and newly owned items get the
					// installed icon.
					if (checkPurchasesTimer < 200) checkPurchasesTimer++;
					else checkPurchasesTimer = 0;
					if (checkPurchasesTimer == 200)
					{
						// Each add-on icon is swapped once, guarded by its unlocked field.
						if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockLevels") == 1 && iPhoneUtils.isApplicationGenuine && levelsunlocked == false)
						{
								iapImage[1] = null;
								iapImage[1] = (Texture2D) Resources.Load("iapimgs/installed");
								iapStyle[1].normal.background = iapImage[1];
								levelsunlocked = true;
						}
						if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockMarbles") == 1 && iPhoneUtils.isApplicationGenuine  && marblesunlocked == false)
						{
								iapImage[0] = null;
								iapImage[0] = (Texture2D) Resources.Load("iapimgs/installed");
								iapStyle[0].normal.background = iapImage[0];
								marblesunlocked = true;
						}
	// Tank capacity follows the largest owned tank (1000, 500, 200, else 100), counting upgrade
	// purchases too.
	int oldCapacity = GameController.hTankCapacity;
	if ((PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.TankCapacityLarge") == 1 || PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.TankCapacityLargeUp") == 1) && iPhoneUtils.isApplicationGenuine == true)
		{
		GameController.hTankCapacity = 1000;
		}
	else if ((PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.TankCapacityMed") == 1 || PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.TankCapacityMedUp") == 1) && iPhoneUtils.isApplicationGenuine == true)
		{
		GameController.hTankCapacity = 500;
		}
	else if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.TankCapacityLit") == 1 && iPhoneUtils.isApplicationGenuine == true)
		GameController.hTankCapacity = 200;
	else GameController.hTankCapacity = 100;
	// A purchased refill adds 10000 units, capped at 100000, and is saved with a sound. Its flag
	// is then cleared so the grant happens only once.
	if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.hRefill.10000") == 1)
		if (iPhoneUtils.isApplicationGenuine == true)
		{
		GameController.TotalHydrogen = GameController.TotalHydrogen + 10000;

			if (GameController.TotalHydrogen > 100000) GameController.TotalHydrogen = 100000;
			PlayerPrefs.SetInt("NumTvL", GameController.TotalHydrogen);
			MainCam.audio.PlayOneShot(shopBase.audio.clip);
			PlayerPrefs.SetInt("com.AlexRivera.MadOBall3D.hRefill.10000", 0);
		}
	// The large refill adds 50000 units under the same cap. Its flag is cleared the same way.
	if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.hRefill.50000") == 1)
		if (iPhoneUtils.isApplicationGenuine == true)
		{
		GameController.TotalHydrogen = GameController.TotalHydrogen + 50000;
			if (GameController.TotalHydrogen > 100000) GameController.TotalHydrogen = 100000;
			PlayerPrefs.SetInt("NumTvL", GameController.TotalHydrogen);
			MainCam.audio.PlayOneShot(shopBase.audio.clip);
			PlayerPrefs.SetInt("com.AlexRivera.MadOBall3D.hRefill.50000", 0);
		}
        // When capacity changed, every tier at or below it gets the installed icon. 500 marks
        // slots 4, 5 and 8, and 1000 also marks 6 and 9.
        if (GameController.hTankCapacity != oldCapacity)
			{
			 if (GameController.hTankCapacity >= 200)
			 {
					iapImage[4] = null;
					iapImage[4] = (Texture2D) Resources.Load("iapimgs/installed");
					iapStyle[4].normal.background = iapImage[4];
                 }
				if (GameController.hTankCapacity >= 500)
				{
					iapImage[5] = null;
					iapImage[5] = (Texture2D) Resources.Load("iapimgs/installed");
					iapImage[8] = null;
					iapImage[8] = (Texture2D) Resources.Load("iapimgs/installed");
					iapStyle[5].normal.background = iapImage[5];
                    iapStyle[8].normal.background = iapImage[8];
                }
				if (GameController.hTankCapacity == 1000)
				{
					iapImage[6] = null;
					iapImage[6] = (Texture2D) Resources.Load("iapimgs/installed");
					iapImage[9] = null;
					iapImage[9] = (Texture2D) Resources.Load("iapimgs/installed");
					iapStyle[6].normal.background = iapImage[6];
                    iapStyle[9].normal.background = iapImage[9];
                }
			}
					}
			// Shop list scroll view. Its content is 560 scaled units tall, plus 11 per gen4Off.
			scrollPosition = GUI.BeginScrollView (new Rect (127 * o_script.multipw + ipadbutoff * 0.25f - gen4Off / 2, 110 * o_script.multiph, 224 * o_script.multipw - ipadbutoff * 0.25f + gen4Off, 144 * o_script.multiph), scrollPosition, new Rect(0, 0, 205 * o_script.multipw - ipadbutoff / 2, (560 + gen4Off * 11) * o_script.multiph));
				// An empty first title means the store strings were not loaded, and then the list
				// contents are not drawn.
				if (GameController.titleShopItems[0] == string.Empty) 
				{
					titleText = "Couldn't connect to iTunes Store, check your network";
				}
				else
				{
					string priceText = null;
					string descText = null;
					// Background picture for the item list.
					if (GameController.oniPad || GameController.fourthGen) GUI.Label(new Rect(0,0, 216 * o_script.multipw + gen4Off, (560 + gen4Off * 11) * o_script.multiph), string.Empty,(GUIStyle) "shopLabel");
					else GUI.Label(new Rect(0,0,216,560), string.Empty,(GUIStyle) "shopLabel");
					// The title, description and price columns are built as multi-line strings,
					// one block per slot. Titles and prices advance five lines per item.
					for (int itemIndex = 0; itemIndex < 10; itemIndex++)
					{ 
					titleText += GameController.titleShopItems[itemIndex] + "\n\n\n\n\n";
					descText += "\n" + GameController.descrShopItems[itemIndex] + "\n\n";
					priceText += "\n\n" + GameController.priceShopItems[itemIndex] + "\n\n\n";
					// One icon button per slot, spaced by a row height that depends on the device
					// offsets. The switch maps slots to products: 0 marbles, 1 levels, 2 and 3
					// refills, 4 to 6 tanks, 7 thanks, 8 and 9 tank upgrades. Owned items only
					// play a sound.
					if (GUI.Button(new Rect(172 * o_script.multipw + gen4Off * 0.95f,20 + ipadbutoff * 0.15f+gen4Off* 0.2f + itemIndex * (55 - ipadbutoff * 0.0325f + gen4Off * 0.882f) * o_script.multiph ,47 * o_script.multiph - gen4Off, 47 * o_script.multiph - gen4Off),"",iapStyle[itemIndex])) {
					switch (itemIndex)
                				{
                				case 0: 
                				if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockMarbles") == 0)
                    				{
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
                     				OpenFeint.BuyNewMarbles();
                    				}
                				else MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                				break;
                				case 1: 
                				if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockLevels") == 0)
                    				{
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
                     				OpenFeint.BuyNewLevels();
                    				}
                				else MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                				break;
                				case 2: 
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
                 				OpenFeint.BuyRefill();
                				break;
                				case 3: 
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
                				OpenFeint.BuyMegaRefill();
                				break;
                				case 4: 
                				if (GameController.hTankCapacity < 200)
                    				{
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
             					OpenFeint.BuyLightTank();
                        				
                    				}
                				else MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                				break;
                				case 5: 
                				if (GameController.hTankCapacity < 500)
                    				{
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
                				OpenFeint.BuyMedTank();
                        				
                    				}
                				else MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                				break;
                				case 6: 
                				if (GameController.hTankCapacity < 1000)
                    				{
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
                				OpenFeint.BuyLargeTank();
                        				
                    				}
                				else MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                				break;
                				case 7: 
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
                				OpenFeint.SayThanks();
                				break;
                				// Medium upgrade: at 200 the purchase starts, at 100 the
                				// bigger-tank prompt opens, and at 500 or more only a sound plays.
                				// Each else pairs with the nearest if.
                				case 8: 
                				if (GameController.hTankCapacity < 500)
                				if (GameController.hTankCapacity == 200)
                    				{
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
               				OpenFeint.BuyMedTankUp();
                        				
                    				}
                				else capacityPrompt = true;
                				else MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                				break;
                				// Large upgrade: it needs exactly 500. At 100 or 200 the prompt
                				// opens, and at 1000 only a sound plays.
                				case 9: 
                				if (GameController.hTankCapacity < 1000)
                				if (GameController.hTankCapacity == 500)
                    				{
						MainCam.audio.PlayOneShot(DirLight.audio.clip);
                				OpenFeint.BuyLargeTankUp();
	                    				}
                				else capacityPrompt = true;
                				else MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                				break;
                				}
						}
					}
						// Column labels. Prices are drawn twice, offset by about a pixel in two
						// styles, for a shadow.
						GUI.Label(new Rect(-20 - ipadbutoff - gen4Off,12 * o_script.multiph, 220 * o_script.multipw, (560 + gen4Off * 11) * o_script.multiph), titleText, (GUIStyle) "whiteMicroStyle");
						GUI.Label(new Rect(0 + ipadbutoff * -1 / 4,15 * o_script.multiph, 172 * o_script.multipw, (560 + gen4Off * 11) * o_script.multiph), descText, (GUIStyle) "descText");
						GUI.Label(new Rect(169 * o_script.multipw + gen4Off / 2 - ipadbutoff * 0.25f,24 * o_script.multiph + ipadbutoff * 1.5f + gen4Off * 0.7f, 60 * o_script.multipw + ipadbutoff, (560 + gen4Off * 11) * o_script.multiph), priceText, (GUIStyle) "microtext");
						GUI.Label(new Rect(168 * o_script.multipw + gen4Off / 2 - ipadbutoff * 0.75f,23 * o_script.multiph + ipadbutoff * 1.5f + gen4Off * 0.7f, 60 * o_script.multipw + ipadbutoff, (560 + gen4Off * 11) * o_script.multiph), priceText, (GUIStyle) "whiteMicroStyle");
	    
				}
				GUI.EndScrollView ();
						string percentText = null;
						float percent = 0;
						// Percentage of the deposit against MaxHydrogen. For example, 5000 of
						// 10000 gives 50.
						percent = GameController.TotalHydrogen / (GameController.MaxHydrogen / 100);
						percentText = percent + "%";
					// Left-pads the text to five characters: "100%" gets one space, "50%" two and
					// "5%" three.
					if (percentText.Length == 4) percentText = " " + percentText;
					else if (percentText.Length == 3) percentText = "  " + percentText;
					else if (percentText.Length < 3) percentText = "   " + percentText;
					
					// Redraws the fuel gauge with Start's formula. An empty deposit hides it.
					if (GameController.TotalHydrogen > 0)
					{
								float newval = 0.94f - ((100 - percent) * 0.01f);
				Vector3 fuelVec = Hfuel.transform.localScale;
				fuelVec.y = newval;
				Hfuel.transform.localScale = fuelVec;
				newval = 0 - ((100 - percent) * 0.01f);
				fuelVec = Hfuel.transform.localPosition;
				fuelVec.y = newval;
				Hfuel.transform.localPosition = fuelVec;
						Hfuel.transform.renderer.enabled = true;
						}
					else Hfuel.transform.renderer.enabled = false;
	
	// Bool copy of the stored 0 or 1 for the auto-refill toggle. It is written back below.
	if (GameController.hAutoRefill == 1) hAutoRefill = true;
	else hAutoRefill = false;
					GUI.Label(new Rect(377 * o_script.multipw - gen4Off / 2,123 * o_script.multiph - gen4Off,90 * o_script.multipw + ipadbutoff,40 * o_script.multiph), "deposit:\n" + GameController.TotalHydrogen + "/" + GameController.MaxHydrogen + " Hu", (GUIStyle) "microtext");
					GUI.Label(new Rect(394 * o_script.multipw - ipadbutoff * 0.55f - gen4Off * 0.5f,(230 + gen4Off / 6) * o_script.multiph,60 * o_script.multipw + ipadbutoff ,40), percentText, hotAreaStyle);
if(GameController.oniPad || GameController.fourthGen) hAutoRefill = GUI.Toggle(new Rect(43 * o_script.multipw, 140 * o_script.multiph - gen4Off, 100, 30), hAutoRefill, "Auto refill");
else hAutoRefill = GUI.Toggle(new Rect(25, 140 * o_script.multiph, 78, 24), hAutoRefill, "Auto-refill");
					GUI.Label(new Rect(6 * o_script.multipw + ipadbutoff / 10 - gen4Off,168 * o_script.multiph - ipadbutoff * 2 - gen4Off,124 * o_script.multipw + ipadbutoff,100 * o_script.multiph + ipadbutoff + gen4Off * 2), "refill the tank starting the race\n\n\n\n\n\n\nmanual tank refill", (GUIStyle) "descText");
			if (hAutoRefill) GameController.hAutoRefill = 1;
			else GameController.hAutoRefill = 0;
			if(GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(120 * o_script.multipw,62 * o_script.multiph - gen4Off,Screen.width / 2,166), ShopPic);
			else GUI.DrawTexture(new Rect(120,50,240,84), ShopPic);
	// Manual refill is offered only while the tank is below capacity, or in the editor.
	if (GameController.HydrogenLeft < GameController.hTankCapacity || Application.isEditor)
	if(GUI.Button (new Rect(20 * o_script.multipw,203 * o_script.multiph,100 * o_script.multipw,40 * o_script.multiph), string.Empty, hotAreaStyle)) 
	{
			MainCam.audio.PlayOneShot( shopBase.audio.clip);
		// Fills the tank from the deposit. Example with capacity 200 and 150 in the tank: a
		// deposit of 1000 gives 950 and a full tank, while a deposit of 30 gives a tank of 180 and
		// an empty deposit.
		if (GameController.TotalHydrogen > GameController.hTankCapacity - GameController.HydrogenLeft)
		{
			int amount = GameController.hTankCapacity - GameController.HydrogenLeft;
			GameController.TotalHydrogen -= amount;
			GameController.HydrogenLeft = GameController.hTankCapacity;
		}
		else
		{
			GameController.HydrogenLeft = GameController.HydrogenLeft + GameController.TotalHydrogen;
			GameController.TotalHydrogen = 0;
		}
		PlayerPrefs.SetInt("NumSvL", GameController.HydrogenLeft);
		PlayerPrefs.SetInt("NumTvL", GameController.TotalHydrogen);
	}
	// While the capacity prompt is open, it replaces BACK and RESTORE.
	if (capacityPrompt)
	{
		useGUILayout = true;
		popup = GUI.Window(0, popup, PromptCapacityLow, "YOU HAVE TO UNLOCK THE BIGGER TANK FIRST !", labelSpecialStyle);
	}
	else
	{
// Leaving the shop hides its objects, restores the ball, trail and light, lifts the ball, and
// saves the hydrogen and consumable counts.
if(GUI.Button (new Rect(20 * o_script.multipw, 270 * o_script.multiph, 100 * o_script.multipw, 44 * o_script.multiph), "BACK")) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				inLoginOff = -49;
				inOutSwitch = false;
				isLoading = true;
							oldScreen = actualScreen;
							actualScreen = 0;
				clickTimer = 0;
			PointLight.light.enabled = true;
			Hfuel.renderer.enabled = false;
			Hdepot.renderer.enabled = false;
			shopBase.renderer.enabled = false;
                                GUIHBoost.guiTexture.enabled = false;
			GUIHLevel.renderer.enabled = false;
			sciaEmitter.renderer.enabled = true;
			playermetal.transform.renderer.enabled = true;
			playerblue.transform.renderer.enabled = true;
			PointLight.light.enabled = true;
			float yee =  plt.transform.position.y + 5;
			Vector3 pltPos = plt.transform.position;
			pltPos.y = yee;
			plt.transform.position = pltPos;
			int xee =  3;
			pltPos = plt.transform.position;
			pltPos.x = xee;
			plt.transform.position = pltPos;
					PlayerPrefs.SetInt("hAR", GameController.hAutoRefill);
					PlayerPrefs.SetInt("NumTvL", GameController.TotalHydrogen);
					PlayerPrefs.SetInt("NumSvL", GameController.HydrogenLeft);
					PlayerPrefs.SetInt("Sfxtc",GameController.hTankCapacity);
					PlayerPrefs.SetInt("NumDsL", GameController.numDjLeft);
					PlayerPrefs.SetInt("NumFaL", GameController.numAbLeft);
			}
// Asks OpenFeint to restore earlier purchases. The periodic check above then picks up the flags.
if(GUI.Button (new Rect(360 * o_script.multipw, 270 * o_script.multiph, 100 * o_script.multipw, 44 * o_script.multiph), "RESTORE")) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				OpenFeint.RestorePurchase();
			}
			}
				break;
			}
		}
		else if (Application.isLoadingLevel)
		{
		// Loading splash drawn at full screen size for the device while the next level streams in.
		// A challenge also shows its caption.
		if (GameController.oniPad) GUI.DrawTexture(new Rect(0,0,1024,768), GameController.smartDeviceLoadPic);
		else if (GameController.fourthGen) GUI.DrawTexture(new Rect(0,0,960,640), GameController.smartDeviceLoadPic);
		else GUI.DrawTexture(new Rect(0,0,480,320), GameController.smartDeviceLoadPic);
		if (GameController.ChallengeActive == true)
		GUI.Label(new Rect(40 * o_script.multipw,270 * o_script.multiph, 400 * o_script.multipw, 24 * o_script.multiph), GameController.myString);
			isLoading_gone = true;
		}
		else
		{
		// Once loading no longer shows, the menu's texture references are dropped. Tablets and
		// fourth-generation phones also destroy the instantiated menu meshes.
		if (isLoading_gone)
			{
			red_lock_img = null;
			GameController.smartDeviceLoadPic = null;
				if (GameController.oniPad || GameController.fourthGen)
				{
					Destroy(menuobj);
					Destroy(menu2obj);
					Destroy(menu3obj);
				}
				menuobj = null;
				menu2obj = null;
				menu3obj = null;
			
			}
						GC.Collect();
		}
	}
	
	/// <summary>
	/// Contents of the logged-in status bar window. It shows the picture, name, global rank and the
	/// achievement, challenge, friend and message icons with count badges, and invisible buttons
	/// open the matching dashboard pages.
	/// </summary>
	public void LogInTab(int windowID) {
			if (GameController.oniPad || GameController.fourthGen)
			{
				GUI.DrawTexture(new Rect(8 * o_script.multipw - ipadbutoff / 7,5 * o_script.multiph - ipadbutoff / 5,50,50), OFplayerimage);
   				GUI.DrawTexture(new Rect(3 * o_script.multipw,1 * o_script.multiph,42 + ipadbutoff,44 + ipadbutoff), OFplayerframe);
			}
			else
			{
				GUI.DrawTexture(new Rect(8 * o_script.multipw - ipadbutoff / 7,5 * o_script.multiph - ipadbutoff / 5,32,32), OFplayerimage);
   				GUI.DrawTexture(new Rect(3 * o_script.multipw,1 * o_script.multiph,42 + ipadbutoff,44 + ipadbutoff), OFplayerframe);
			}
   			GUI.Label(new Rect(45 + ipadbutoff / 4, 2 * o_script.multiph + ipadbutoff / 4,120 * o_script.multipw,32), GameController.OFplayername,hotAreaStyle);
			GUI.DrawTexture(new Rect(115 * o_script.multipw + ipadbutoff / 3,(10 - ipadbutoff / 10 + gen4Off / 5) * o_script.multiph,48 + ipadbutoff - gen4Off / 5,27 + ipadbutoff * 0.75f - gen4Off / 2), OFrankimage);
			// Same ordinal rule as the level page: the last digit picks st, nd or rd, except after
			// 11 to 13.
			if (GameController.PlayerGlobalRank > 0)
			{
				string lastTwo = null;
				getOrdinal = GameController.PlayerGlobalRank.ToString();
				lastChar = getOrdinal.Substring(getOrdinal.Length - 1, 1);
				ordinal = int.Parse(lastChar);
				if(getOrdinal.Length > 1) {
				lastTwo = getOrdinal.Substring(getOrdinal.Length - 2, 2);
					if (int.Parse(lastTwo) < 11 || int.Parse(lastTwo) > 13)
					{
						switch (ordinal)
						{
							case 1: OrdStr = "st"; break;
							case 2: OrdStr = "nd"; break;
							case 3: OrdStr = "rd"; break;
							default: OrdStr = "th"; break;
						}
					}
					else OrdStr = "th";
				}
				else
				{
					switch (ordinal)
					{
						case 1: OrdStr = "st"; break;
						case 2: OrdStr = "nd"; break;
						case 3: OrdStr = "rd"; break;
						default: OrdStr = "th"; break;
					}
				}
				GUI.Label(new Rect((96 - ipadbutoff / 5) * o_script.multipw,(-2 - ipadbutoff / 10) * o_script.multiph,92 * o_script.multipw,32), string.Empty + GameController.PlayerGlobalRank + OrdStr, microTextStyle);
			}
			else GUI.Label(new Rect((96 - ipadbutoff / 5) * o_script.multipw,(-2 - ipadbutoff / 10) * o_script.multiph,92 * o_script.multipw,32), "not ranked", microTextStyle);
            GUI.DrawTexture(new Rect(192 * o_script.multipw,8 * o_script.multipw - ipadbutoff / 5,30 + ipadbutoff,29 + ipadbutoff), OFachieveimage);
            GUI.DrawTexture(new Rect(255 * o_script.multipw,8 * o_script.multiph - ipadbutoff / 5,50 + ipadbutoff * 2,29 + ipadbutoff), OFchallengeimage);
			// A badge and count are drawn only when the count is positive. Friends and messages
			// work the same way.
			if (GameController.TotUnviewedChallenges > 0)
			{
				GUI.DrawTexture(new Rect(283 * o_script.multipw,-8 - ipadbutoff / 5,29 + ipadbutoff / 2,29 + ipadbutoff / 2), OFbadgeimage);
				GUI.Label(new Rect(284 * o_script.multipw,-2 * o_script.multiph - gen4Off / 5,25 + ipadbutoff / 2, 32 +  ipadbutoff / 2),string.Empty + GameController.TotUnviewedChallenges, whiteTextStyle);
			}
			if (GameController.OFHasFriends)GUI.DrawTexture(new Rect(333 * o_script.multipw,9 * o_script.multiph- ipadbutoff / 3,46 + ipadbutoff * 1.75f + gen4Off / 2,27 + ipadbutoff), OFfriendsimage);
			else GUI.DrawTexture(new Rect(333 * o_script.multipw,9 * o_script.multiph- ipadbutoff / 3,46 + ipadbutoff * 1.75f + gen4Off / 2,27 + ipadbutoff), OFfriendsimageOff);
			if (GameController.TotPendingFriends > 0)
			{
				GUI.DrawTexture(new Rect(366 * o_script.multipw - ipadbutoff / 2,-8 - ipadbutoff / 5,29 + ipadbutoff / 2,29 + ipadbutoff / 2), OFbadgeimage);
				GUI.Label(new Rect(367 * o_script.multipw - ipadbutoff / 2,-2 * o_script.multiph - gen4Off / 5,25 + ipadbutoff / 2,32 +  ipadbutoff / 2),string.Empty + GameController.TotPendingFriends, whiteTextStyle);
			}
            GUI.DrawTexture(new Rect(415 * o_script.multipw,6 * o_script.multiph - ipadbutoff / 4,39 + ipadbutoff,29 + ipadbutoff), OFmessagesimage);
			if (GameController.TotUnviewedMessages > 0)
			{
				GUI.DrawTexture(new Rect(439 * o_script.multipw,-8 - ipadbutoff / 5,29 + ipadbutoff / 2,29 + ipadbutoff / 2), OFbadgeimage);
				GUI.Label(new Rect(440 * o_script.multipw,-2 * o_script.multiph - gen4Off / 5,25 + ipadbutoff / 2,32 +  ipadbutoff / 2),string.Empty + GameController.TotUnviewedMessages, whiteTextStyle);
			}
            // Hot areas laid over the icons. Each opens a dashboard page, and the one over the
            // name bar opens the user page.
            if (GUI.Button(new Rect(1 * o_script.multipw,1 * o_script.multiph,90 + ipadbutoff * 2,45 + ipadbutoff),string.Empty,hotAreaStyle)) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                OpenFeint.LaunchDashboard(OpenFeint.eDashboardPage.User);
            }
            if (GUI.Button(new Rect(330 * o_script.multipw,1 * o_script.multiph, 150 * o_script.multipw ,45 + ipadbutoff), string.Empty,hotAreaStyle)) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                OpenFeint.LaunchDashboard();
            }
            if (GUI.Button(new Rect(257 * o_script.multipw,1 * o_script.multiph,60 + ipadbutoff * 1.2f,45 + ipadbutoff), string.Empty,hotAreaStyle)) {
				// Removing the handler before adding it keeps it subscribed at most once, however
				// often the button is pressed. It is re-added only with a login and friends.
				OpenFeint.OnStartedChallenge -= o_script.MyChallengeHandler;
				if(GameController.OFLoggedIn && GameController.OFHasFriends) OpenFeint.OnStartedChallenge += o_script.MyChallengeHandler;
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                OpenFeint.LaunchDashboard(OpenFeint.eDashboardPage.Challenges);
            }
            if (GUI.Button(new Rect(193 * o_script.multipw,1 * o_script.multiph, 45 + ipadbutoff / 4,45 + ipadbutoff), string.Empty,hotAreaStyle)) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                OpenFeint.LaunchDashboard(OpenFeint.eDashboardPage.Achievements);
            }
            if (GUI.Button(new Rect(112 * o_script.multipw - ipadbutoff / 10,1 * o_script.multiph,60 + ipadbutoff * 2,45 + ipadbutoff), string.Empty,hotAreaStyle)) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(GUIHBoost.audio.clip);
                OpenFeint.LaunchDashboard(OpenFeint.eDashboardPage.Settings);
            }
	}
	
	/// <summary>
	/// Window body for the Space add-on offer. Each button closes it by clearing promptLockShow,
	/// which OnGUI checks.
	/// </summary>
	public void PromptUnlockFirst(int windowID) {
		
   					GUI.Label(new Rect(20 * o_script.multipw + ipadbutoff,55 * o_script.multiph,410 * o_script.multipw, 60 * o_script.multiph), "Do you want to buy the Space Maps Pack Add-On ? ");
   					if (GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(Screen.width - 65 * o_script.multipw,-6 * o_script.multipw,90,90), red_lock_img);
					else GUI.DrawTexture(new Rect(Screen.width - 65 * o_script.multipw,-12 * o_script.multipw,50,50), red_lock_img);
if(GUI.Button (new Rect(30 * o_script.multipw,90 * o_script.multiph, 100 * o_script.multipw, 44 * o_script.multiph), "BUY NOW")) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				OpenFeint.BuyNewLevels();
				promptLockShow = false;
				}	
if(GUI.Button (new Rect(135 * o_script.multipw,90 * o_script.multiph, 180 * o_script.multipw, 44 * o_script.multiph), "RESTORE PURCHASE")) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				OpenFeint.RestorePurchase();
				promptLockShow = false;
				}	
if(GUI.Button (new Rect(320 * o_script.multipw,90 * o_script.multiph, 100 * o_script.multipw, 44 * o_script.multiph), "CANCEL")) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				promptLockShow = false;
				}
	}
	
	/// <summary>
	/// Status bar contents when not logged in. Its left hot area opens the dashboard if approval
	/// was given, or asks for approval first.
	/// </summary>
	public void OFComplain(int windowID) {		
			GUI.DrawTexture(new Rect(345 * o_script.multipw + ipadbutoff,7 + ipadbutoff / 5,30 + ipadbutoff,29 + ipadbutoff), OFachieveimage);
			GUI.DrawTexture(new Rect(410 * o_script.multipw + ipadbutoff,10 + ipadbutoff / 4,48 + ipadbutoff * 1.25f,27  + ipadbutoff * 0.75f), OFrankimage);
			GUI.DrawTexture(new Rect(4 + ipadbutoff / 2,-4 + ipadbutoff / 2,180,48), OFlogo);
            if (GUI.Button(new Rect(5,5,240,45),string.Empty ,hotAreaStyle)) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
			if (OpenFeint.hasUserApprovedFeint) OpenFeint.LaunchDashboard();
			else OpenFeint.PresentUserFeintApprovalModal();
				}
            if (GUI.Button(new Rect ((260 + ipadbutoff) * o_script.multipw,5,220 * o_script.multipw, 45),string.Empty ,hotAreaStyle)) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
			OpenFeint.LaunchDashboard(OpenFeint.eDashboardPage.News);
			}
	}
	
/// <summary>
/// Window explaining that the upgrade needs the previous tank. OK clears capacityPrompt so the shop
/// buttons return.
/// </summary>
public void PromptCapacityLow(int windowID) {
   					GUI.Label(new Rect(20 * o_script.multipw + ipadbutoff,55 * o_script.multiph,410 * o_script.multipw, 60 * o_script.multiph), "You need the bigger tank to upgrade to this tank! ");
   					if (GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(Screen.width - 65 * o_script.multipw,-16 * o_script.multipw,90,90), red_lock_img);
					else GUI.DrawTexture(new Rect(Screen.width - 65 * o_script.multipw,-12 * o_script.multipw,50,50), red_lock_img);
if(GUI.Button (new Rect(Screen.width / 2 - 60 * o_script.multipw,90 * o_script.multiph, 100 * o_script.multipw, 44 * o_script.multiph), " OK ")) {
				capacityPrompt = false;
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				}	
	}
	
	/// <summary>
	/// Website prompt window. Only RETURN TO GAME closes it.
	/// </summary>
	public void PromptInet(int windowID) {
   					GUI.Label(new Rect(23 + ipadbutoff,65 * o_script.multiph + gen4Off * 2,410 * o_script.multipw,60 * o_script.multiph), "Open the browser and visit www.madoball3d.example ?");
if(GUI.Button (new Rect(30 * o_script.multipw,100 * o_script.multiph + gen4Off * 2, 180 * o_script.multipw, 44 * o_script.multiph), "VISIT THE WEBSITE")) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				Application.OpenURL("http://www.madoball3d.example");
				}	
if(GUI.Button (new Rect(240 * o_script.multipw,100 * o_script.multiph + gen4Off * 2, 180 * o_script.multipw, 44 * o_script.multiph), "RETURN TO GAME")) {
				if(!MainCam.audio.isPlaying)MainCam.audio.PlayOneShot(DirLight.audio.clip);
				promptShow = false;
				useGUILayout = true;
				}	
	}
	
	/// <summary>
	/// Fills the ten shop icons from ownership: owned add-ons and every tank tier at or below the
	/// current capacity get the installed picture. Refills and the thanks item always show their
	/// own pictures.
	/// </summary>
	public void LoadIapImages() {
		if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockMarbles") == 1 && iPhoneUtils.isApplicationGenuine)
		{
			iapImage[0] = (Texture2D) Resources.Load("iapimgs/installed");
			marblesunlocked = true;
		}
        	else iapImage[0] = (Texture2D) Resources.Load("iapimgs/iap2");												//0
		if (PlayerPrefs.GetInt("com.AlexRivera.MadOBall3D.UnlockLevels") == 1 && iPhoneUtils.isApplicationGenuine)
		{
			iapImage[1] = (Texture2D) Resources.Load("iapimgs/installed");
			levelsunlocked = true;
		}
        	else iapImage[1] = (Texture2D) Resources.Load("iapimgs/iap1");												//1
		if (GameController.hTankCapacity >= 200) iapImage[4] = (Texture2D) Resources.Load("iapimgs/installed"); 	
        	else iapImage[4] = (Texture2D) Resources.Load("iapimgs/iap4");												//4
		if (GameController.hTankCapacity >= 500)
		{
			iapImage[5] = (Texture2D) Resources.Load("iapimgs/installed");
			iapImage[8] = (Texture2D) Resources.Load("iapimgs/installed");
		}
        	else	
        	{
        		iapImage[5] = (Texture2D) Resources.Load("iapimgs/iap5");												//5
        		iapImage[8] = (Texture2D) Resources.Load("iapimgs/iap5");												//8
        	}
		if (GameController.hTankCapacity == 1000) 
		{
			iapImage[6] = (Texture2D) Resources.Load("iapimgs/installed");
			iapImage[9] = (Texture2D) Resources.Load("iapimgs/installed");
		}
        	else
        	{
        		iapImage[9] = (Texture2D) Resources.Load("iapimgs/iap3");												//9
        		iapImage[6] = (Texture2D) Resources.Load("iapimgs/iap3");
        	}
		iapImage[2] = (Texture2D) Resources.Load("iapimgs/iap6");													//2
		iapImage[3] = (Texture2D) Resources.Load("iapimgs/iap6");													//3
		iapImage[7] = (Texture2D) Resources.Load("iapimgs/iap8");													//7
		installedImg = (Texture2D) Resources.Load("iapimgs/installed");
		// One style per slot, with the icon as its background. The size is 47 pixels on phones. On
		// larger layouts it is 47 * 0.85 * multiph + gen4Off, so a multiph of 2 with gen4Off 12
		// gives 91.9.
		for (int styleIndex = 0; styleIndex < 10; styleIndex++)
		{
			iapStyle[styleIndex] = new GUIStyle();
			if (GameController.oniPad || GameController.fourthGen)
			{
				iapStyle[styleIndex].fixedWidth = (47 * (o_script.multiph * 0.85f)) + gen4Off;
				iapStyle[styleIndex].fixedHeight = (47 * (o_script.multiph * 0.85f)) + gen4Off;
			}
			else
			{
				iapStyle[styleIndex].fixedWidth = 47;
				iapStyle[styleIndex].fixedHeight = 47;
			}
			iapStyle[styleIndex].normal.background = iapImage[styleIndex];
		}
	}
}
