/*
 * Lets the player choose one of eight balls by turning a plate, previews the chosen ball with its
 * physics settings, then loads the next scene. Start finds the scene objects, adapts the menu and
 * camera to the device, builds eight PhysicMaterials and applies the current
 * GameController.PhysMat through RestoreSelected. Each Update turns the plate from touch or mouse
 * drags, snaps it into one of eight 45-degree sectors on release and writes that sector's ball
 * index to GameController.PhysMat. When the index differs from OldPhysMat, Update swaps the
 * preview ball. OnGUI draws the label and the PLAY and BACK buttons, then a loading picture during
 * the level load, then frees the preview ball and materials.
 */
using System;

using UnityEngine;

/// <summary>
/// Shares state with GameController through its static members (PhysMat, BallMass, MusicLevel, the
/// device flags, smartDeviceLoadPic). It needs scene objects with the exact names passed to
/// GameObject.Find in Start, plus an audio source on this object; a missing one gives a null
/// reference when it is first used.
/// </summary>
[System.Serializable]
public class BallChooser : MonoBehaviour
{
    /// <summary>
    /// Display names for the label, indexed by the same ball index as PM and
    /// GameController.PhysMat; indexes 0 and 4 share one name.
    /// </summary>
    private String[] stringhe = new string[8];
    /// <summary>
    /// Names given to the eight PhysicMaterials built in Start, one per ball index.
    /// </summary>
    private String[] stringh = new string[8];
    public GUISkin gSkin;
    public GUISkin iPadgSkin;
    /// <summary>
    /// One physics material per ball index 0-7. Start creates and tunes them, the swap code assigns
    /// the current one to the active ball's collider, and OnGUI destroys them after the next level
    /// has loaded.
    /// </summary>
    private PhysicMaterial[] PM = new PhysicMaterial[8];
    private Material[] BM = new Material[4];
    private float oldBallMass;
    private int OldPhysMat = 0;
    /// <summary>
    /// Whole degrees per frame to turn the plate during a mouse drag: horizontal distance from the
    /// press point divided by 90, then truncated.
    /// </summary>
    private int mouseXdelta;
    /// <summary>
    /// Mouse x at the moment the left button went down; the drag distance is measured from here.
    /// </summary>
    private float mouseXpressed;
    /// <summary>
    /// Set when PLAY or BACK is pressed; from then on OnGUI no longer draws the menu.
    /// </summary>
    private bool hasLoadStarted;
    /// <summary>
    /// Set while a level is loading, so that OnGUI frees the preview resources on its passes after
    /// the load.
    /// </summary>
    private bool isLoading_gone;

    /// <summary>
    /// Preview body for the marble choices (indexes 0 and 4). It is made dynamic for those and
    /// parked kinematic at height 8 for the others.
    /// </summary>
    private GameObject plt;
    /// <summary>
    /// Holder for every non-marble preview ball. Its SphereCollider and Rigidbody get that ball's
    /// radius, mass and material, and the loaded ball model is parented under it.
    /// </summary>
    private GameObject pls;
    /// <summary>
    /// The ball model instantiated under pls. It is replaced on each non-marble choice, and hidden
    /// but kept for marble choices.
    /// </summary>
    private GameObject plso;
    /// <summary>
    /// Renderers that draw the marble preview; their materials are copied from the marble sample
    /// objects for indexes 0 and 4.
    /// </summary>
    private GameObject playermetal;
    private GameObject playerblue;
    private GameObject menuobj;
    private GameObject smileobj;
    private GameObject MainCam;

    /// <summary>
    /// The rotating plate whose y angle selects the ball.
    /// </summary>
    private GameObject BallsPlate;
    private GameObject BallsCylinder;
    private GameObject roundedPlate;
    /// <summary>
    /// Their renderer materials are copied onto the marble preview: the blue pair for index 0, the
    /// plain pair for index 4.
    /// </summary>
    private GameObject marbleBall1;
    private GameObject marbleBall2;
    private GameObject blumarbleBall1;
    private GameObject blumarbleBall2;
    private GameObject pinBall;
    private GameObject golfBall;
    private GameObject tennisBall;

    private int ntouches = 0;

    /// <summary>
    /// Supplies multipw and multiph, the factors that scale the GUI rectangles and the height
    /// threshold for touch and mouse input.
    /// </summary>
    private GameController o_script;
    /// <summary>
    /// Label text: ball name plus friction and bounce of the current index.
    /// </summary>
    private string BallLabelStr;
    /// <summary>
    /// Picks which loading picture (1 to 3) is used; set at random in Start on iPad-class devices.
    /// </summary>
    private int whichpic;
    /// <summary>
    /// Pixels to lift the label on iPad-class devices: 20 for fourthGen, 22 for oniPad, 0
    /// otherwise.
    /// </summary>
    int ipadbutoff = 0;
    /// <summary>
    /// Extra label lift and height: 12 on fourthGen, 0 elsewhere.
    /// </summary>
    int gen4Off = 0;

    /// <summary>
    /// Reset to -1 on every frame without exactly one touch, and on move and cancel. A value above
    /// -1 is only logged when a touch ends.
    /// </summary>
    private int selected = -1;
    private float scrollVelocity = 0.0f;
    /// <summary>
    /// Horizontal fling speed in pixels per second. It is set when a touch ends after a final move
    /// of at least 15 pixels, and decays to zero over inertiaDuration.
    /// </summary>
    private float HscrollVelocity = 0.0f;
    /// <summary>
    /// Time.time when the last touch ended; the start point of the fling decay.
    /// </summary>
    private float timeTouchPhaseEnded = 0.0f;
    private float previousDelta = 0.0f;
    private float inertiaDuration = 0.75f; // decides how quickly simulated inertia comes to rest

    private int ScrollingMode;
    private Vector2 scrollPosition;
    /// <summary>
    /// Turn input on iPhone for the current frame: a tenth of the finger's horizontal travel during
    /// a move, plus the decaying fling. Update turns it into plate rotation.
    /// </summary>
    private float HscrollPositionX = 0.0f;

    public void Start(){

		// Looks up the GameController instance. Its multipw and multiph are read on every frame
		// and GUI pass, so it must exist when this runs.
		o_script = (GameController)FindObjectOfType(typeof(GameController));
        MainCam = GameObject.Find("Main Camera");
        smileobj = GameObject.Find("smile");
        menuobj = GameObject.Find("menu2");


		// Plays this object's audio at twice the global music level.
		audio.volume = GameController.MusicLevel*2;
		audio.Play();

        plt = GameObject.Find("Player_tweak");
        pls = GameObject.Find("Player_single");

        // Player_single starts hidden and kinematic. RestoreSelected below enables it again for
        // non-marble choices.
        pls.transform.renderer.enabled = false;
        pls.rigidbody.isKinematic = true;

        // Setting the inertia tensor rotation to identity aligns each body's principal axes of
        // inertia with its local axes.
        plt.rigidbody.inertiaTensorRotation = Quaternion.identity;
        pls.rigidbody.inertiaTensorRotation = Quaternion.identity;

        playermetal = GameObject.Find("Grey_color");
        playerblue = GameObject.Find("blue_glow");

        GameObject trailPivot = GameObject.Find("Pivot_scia");
        BallsPlate = GameObject.Find("aPlate");
        BallsCylinder = GameObject.Find("aCylinder");
        roundedPlate = GameObject.Find("rounded");

        marbleBall1 = GameObject.Find("ballMarble1");
        marbleBall2 = GameObject.Find("ballMarble2");
        blumarbleBall1 = GameObject.Find("blueMarble1");
        blumarbleBall2 = GameObject.Find("blueMarble2");
        pinBall = GameObject.Find("ballPin");
        golfBall = GameObject.Find("ballGolf");
        tennisBall = GameObject.Find("ballTennis");

		// The fourthGen and oniPad branches both replace the scene menu with the Menu2_iPad prefab
		// and move the camera. They differ in menu scale (480x320x320 or 480x360x360), camera z
		// (-10.25 or -13), label offsets and loading picture size.
		if (GameController.fourthGen){

            ipadbutoff = 20;
            gen4Off = 12;

            Vector2 size2 = new Vector2(1.0f / 4, 1.0f / 2);
            Vector2 size1 = new Vector2(1.0f / 4, 1.0f / 2);

            // The scene's menu object is destroyed and replaced by an instance of the Menu2_iPad
            // prefab loaded from Resources.
            GameObject.Destroy(menuobj);
            menuobj = null;

            menuobj = (GameObject) Instantiate(Resources.Load("Menu2_iPad"));

            Material temp_mat = menuobj.renderer.material;

            menuobj.renderer.enabled = true;
            float zval = 11.5f;
            Vector3 menuPos = menuobj.transform.position;
            menuPos.z = zval;
            menuobj.transform.position = menuPos;

            // Each scale axis is written through a copy of localScale, because Vector3 is a struct
            // and its fields cannot be set on the property directly.
            int xscale = 480;
            Vector3 scaleX = menuobj.transform.localScale;
            scaleX.x = xscale;
            menuobj.transform.localScale = scaleX;

            int yscale = 320;
            Vector3 scaleY = menuobj.transform.localScale;
            scaleY.y = yscale;
            menuobj.transform.localScale = scaleY;

            int zscale = 320;
            Vector3 scaleZ = menuobj.transform.localScale;
            scaleZ.z = zscale;
            menuobj.transform.localScale = scaleZ;

            int yrot = 180;
            Vector3 angles = menuobj.transform.eulerAngles;
            angles.y = yrot;
            menuobj.transform.eulerAngles = angles;

            int xrot = 0;
            Quaternion rotX = menuobj.transform.rotation;
            rotX.x = xrot;
            menuobj.transform.rotation = rotX;

            // Moves the camera to z = -10.25.
            float camZ = 10.25f * -1;
            Vector3 camPos = MainCam.transform.position;
            camPos.z = camZ;
            MainCam.transform.position = camPos;

            float plateY = 0.43f * -1;
            Vector3 platePos = BallsPlate.transform.position;
            platePos.y = plateY;
            BallsPlate.transform.position = platePos;

            // The later write leaves the plate at y = -0.3.
            float raisedPlateY = 0.3f * -1;
            Vector3 raisedPlatePos = BallsPlate.transform.position;
            raisedPlatePos.y = raisedPlateY;
            BallsPlate.transform.position = raisedPlatePos;

            // Random.Range with int arguments excludes the maximum, so whichpic is 1, 2 or 3 and
            // the resource loaded is Loading01_ipad, Loading02_ipad or Loading03_ipad.
            whichpic = UnityEngine.Random.Range(1, 4);
            GameController.smartDeviceLoadPic = null;
            GameController.smartDeviceLoadPic = new Texture2D(960, 640);
            // The loaded texture takes the place of the one just created. OnGUI draws it
            // full-screen while the next level loads.
            GameController.smartDeviceLoadPic = (Texture2D)Resources.Load("Loading0" + whichpic + "_ipad");
		}
		else
		if (GameController.oniPad){

             // On oniPad the smile object is raised by 0.275 and the camera is moved back to z =
             // -13.
             float smileY =  smileobj.transform.position.y + 0.275f;
             Vector3 smilePos = smileobj.transform.position;
             smilePos.y = smileY;
             smileobj.transform.position = smilePos;

             float camZ = 13.0f * -1;
             Vector3 camPos = MainCam.transform.position;
             camPos.z = camZ;
             MainCam.transform.position = camPos;

             ipadbutoff = 22;
             gen4Off = 0;

             Vector2 size2 = new Vector2(1.0f / 4, 1.0f / 2);
             Vector2 size1 = new Vector2(1.0f / 4, 1.0f / 2);

             GameObject.Destroy(menuobj);
             menuobj = null;

             menuobj = (GameObject) Instantiate(Resources.Load("Menu2_iPad"));

             Material temp_mat = menuobj.renderer.material;

             menuobj.renderer.enabled = true;
             float zval = 11.5f;
             Vector3 menuPos = menuobj.transform.position;
             menuPos.z = zval;
             menuobj.transform.position = menuPos;

             int xscale = 480;
             Vector3 scaleX = menuobj.transform.localScale;
             scaleX.x = xscale;
             menuobj.transform.localScale = scaleX;

             int yscale = 360;
             Vector3 scaleY = menuobj.transform.localScale;
             scaleY.y = yscale;
             menuobj.transform.localScale = scaleY;

             int zscale = 360;
             Vector3 scaleZ = menuobj.transform.localScale;
             scaleZ.z = zscale;
             menuobj.transform.localScale = scaleZ;

             int yrot = 180;
             Vector3 angles = menuobj.transform.eulerAngles;
             angles.y = yrot;
             menuobj.transform.eulerAngles = angles;

             int xrot = 0;
             Quaternion rotX = menuobj.transform.rotation;
             rotX.x = xrot;
             menuobj.transform.rotation = rotX;

            // The same 1-3 picture choice as above; OnGUI draws it at 1024x768.
            whichpic = UnityEngine.Random.Range(1, 4);
            GameController.smartDeviceLoadPic = null;
            GameController.smartDeviceLoadPic = new Texture2D(1024, 768);
            GameController.smartDeviceLoadPic = (Texture2D)Resources.Load("Loading0" + whichpic + "_ipad");
		}
		else{
            // Other devices keep the scene menu and camera, and the label is not shifted.
            ipadbutoff = 0;
            gen4Off = 0;
	    }

        // RestoreSelected sets the same value again at its end, so the swap in Update does not run
        // for the starting index.
        OldPhysMat = GameController.PhysMat;

        // Labels by index. The same index picks the PM entry, the prefab branch and the plate
        // sector, so the order here must match those.
        stringhe[0] = "Space Marble";
        stringhe[1] = "Pinball";
        stringhe[2] = "Golf ball";
        stringhe[3] = "Tennis ball";
        stringhe[4] = "Space Marble";
        stringhe[5] = "Basketball";
        stringhe[6] = "Beach ball";
        stringhe[7] = "Soft ball";

        stringh[0] = "MarbleMaterial";
        stringh[1] = "MetalMaterial";
        stringh[2] = "PlasticMaterial";
        stringh[3] = "BouncyMaterial";
        stringh[4] = "MarbleMaterial";
        stringh[5] = "bBouncyMaterial";
        stringh[6] = "lPlasticMaterial";
        stringh[7] = "sBouncyMaterial";

	    // Each material is created by name first and tuned one by one below.
	    for (int i = 0; i < 8; i++){
	      PM[i] = new PhysicMaterial(stringh[i]);
	    }

          // The combine modes decide how two touching colliders' values merge. For example,
          // Maximum friction on the marbles uses the larger friction of the pair, and Minimum
          // bounce uses the smaller bounciness.
          PM[0].dynamicFriction = 0.7f;
          PM[0].staticFriction = 0.5f;
          PM[0].bouncyness = 0.25f;
          PM[0].frictionCombine = PhysicMaterialCombine.Maximum;
          PM[0].bounceCombine = PhysicMaterialCombine.Minimum;

          PM[1].dynamicFriction = 0.5f;
          PM[1].staticFriction = 0.5f;
          PM[1].bouncyness = 0.25f;
          PM[1].frictionCombine = PhysicMaterialCombine.Average;
          PM[1].bounceCombine = PhysicMaterialCombine.Minimum;

          PM[2].dynamicFriction = 0.75f;
          PM[2].staticFriction = 0.5f;
          PM[2].bouncyness = 0.1f;
          PM[2].frictionCombine = PhysicMaterialCombine.Average;
          PM[2].bounceCombine = PhysicMaterialCombine.Minimum;

          PM[3].dynamicFriction = 0.85f;
          PM[3].staticFriction = 0.65f;
          PM[3].bouncyness = 0.5f;
          PM[3].frictionCombine = PhysicMaterialCombine.Average;
          PM[3].bounceCombine = PhysicMaterialCombine.Maximum;

          PM[4].dynamicFriction = 0.7f;
          PM[4].staticFriction = 0.5f;
          PM[4].bouncyness = 0.1f;
          PM[4].frictionCombine = PhysicMaterialCombine.Maximum;
          PM[4].bounceCombine = PhysicMaterialCombine.Minimum;

          // Basketball (5) is the bounciest at 0.75, and with Maximum it takes the larger bounce
          // of any contact.
          PM[5].dynamicFriction = 0.75f;
          PM[5].staticFriction = 0.75f;
          PM[5].bouncyness = 0.75f;
          PM[5].frictionCombine = PhysicMaterialCombine.Average;
          PM[5].bounceCombine = PhysicMaterialCombine.Maximum;

          // Beach ball (6) has the lowest friction, 0.25, and averages both friction and bounce.
          PM[6].dynamicFriction = 0.25f;
          PM[6].staticFriction = 0.25f;
          PM[6].bouncyness = 0.25f;
          PM[6].frictionCombine = PhysicMaterialCombine.Average;
          PM[6].bounceCombine = PhysicMaterialCombine.Average;

          PM[7].dynamicFriction = 0.75f;
          PM[7].staticFriction = 0.75f;
          PM[7].bouncyness = 0.25f;
          PM[7].frictionCombine = PhysicMaterialCombine.Average;
          PM[7].bounceCombine = PhysicMaterialCombine.Maximum;


        // Must come after the PM setup, because it assigns PM entries to colliders.
        RestoreSelected();

        // Builds the label from the current index; for example, index 2 gives "Golf ball",
        // friction 0.75 and bouncyness 0.1. An index outside 0-7 throws here.
        BallLabelStr = stringhe[GameController.PhysMat] + "\n  Friction: " + PM[GameController.PhysMat].dynamicFriction +
            "\n  Bouncyness: " + PM[GameController.PhysMat].bouncyness +
            "\n  Roughness: " + PM[GameController.PhysMat].dynamicFriction;

    }

    public void Update(){

    // On iPhone the touch state drives HscrollPositionX. With any number of touches other than
    // exactly one, the last fling coasts to a stop instead.
    if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer){
			if (iPhoneInput.touchCount != 1) {

		        selected = -1;
		        if (HscrollVelocity != 0.0f){
		            // Linear decay: t runs from 0 when the touch ends to 1 after inertiaDuration.
		            // With 0.75 s and a fling of 300 px/s, after 0.375 s t is 0.5, the frame
		            // velocity is 150, and HscrollPositionX grows by 150 * deltaTime.
		            float t = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
		            float frameVelocity = Mathf.Lerp(HscrollVelocity, 0, t);
		            HscrollPositionX += frameVelocity * Time.deltaTime;
		            // Lerp clamps t at 1, so the final step adds nothing; the velocity is then
		            // cleared so this block stops running.
		            if (t >= 1.0f) HscrollVelocity = 0.0f;
		        }

		        // Returning here also skips the plate rotation, snapping, label refresh and ball
		        // swap for this frame.
		        return;
			}

			int i = 0;

			iPhoneTouch[] touches = iPhoneInput.touches;
			// touchCount is 1 at this point, so the loop handles that single touch's phase.
			for(int length = touches.Length; i < length; i++) {

				if (touches[i].phase == iPhoneTouchPhase.Began) {
                    // Touch y is measured from the bottom of the screen. A touch that starts
                    // within 100 scaled pixels of the bottom clears the turn input.
                    if (touches[i].position.y < 100 * o_script.multiph)
					HscrollPositionX = 0;
                    }

				else if (touches[i].phase == iPhoneTouchPhase.Canceled){
                    // A cancelled touch clears the turn input so the plate stops turning.
                    selected = -1;
                    HscrollPositionX = 0;

                }
    
                else
                if (touches[i].phase == iPhoneTouchPhase.Moved){
                    selected = -1;
                    // Above the bottom strip, each move frame sets the turn input to a tenth of
                    // that frame's horizontal travel: 50 pixels to the right gives 5.
                    if (touches[i].position.y > 100 * o_script.multiph)
                        HscrollPositionX = touches[i].deltaPosition.x / 10;
                    else HscrollPositionX = 0;
                }
                else
                if (touches[i].phase == iPhoneTouchPhase.Ended) {
                    if (selected > -1)
                        Debug.Log("Player selected row " + selected);
                    else
                    {
                        // Only a final move of 15 pixels or more becomes a fling, measured in
                        // pixels per second; for example, 30 pixels over 0.02 s gives 1500.
                        if (Mathf.Abs(touches[i].deltaPosition.x) >= 15)
                            HscrollVelocity = touches[i].deltaPosition.x / touches[i].deltaTime;
                        // The end time is recorded even without a new fling, so any velocity still
                        // set starts its decay again from full.
                        timeTouchPhaseEnded = Time.time;
                    }
                }   
            }
        }
    
            if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer){
            // Turn input beyond ±10 is capped at 10 degrees per frame, and the plate turns against
            // the sign of the input.
            if (HscrollPositionX > 10)
                BallsPlate.transform.Rotate(0, -10, 0);
            else
                if (HscrollPositionX < -10)
                BallsPlate.transform.Rotate(0, 10, 0);
            else
                if ((HscrollPositionX < 0.1f && HscrollPositionX > 0.1f * -1) || iPhoneInput.touchCount == 0){
                // Sectors map to indexes as 0→0, 45→5, 90→2, 135→6, 180→1, 225→4, 270→3, 315→7.
                // For example, a plate at y = 100 falls in 67.5-112.5, is set to (0, 90, -10) and
                // selects index 2. An angle of exactly 0 matches no branch and leaves everything
                // unchanged.
                if ((BallsPlate.transform.eulerAngles.y < 22.5f && BallsPlate.transform.eulerAngles.y > 0) || BallsPlate.transform.eulerAngles.y >= 337.5f){
                    BallsPlate.transform.localEulerAngles = new Vector3(-10, 0, 0);
                    GameController.PhysMat = 0;
                }
                else
                    if (BallsPlate.transform.localEulerAngles.y >= 22.5f && BallsPlate.transform.localEulerAngles.y < 67.5f){
                    BallsPlate.transform.localEulerAngles = new Vector3(-7, 45, -7);
                    GameController.PhysMat = 5;
                }
                    else
                    if (BallsPlate.transform.eulerAngles.y >= 67.5f && BallsPlate.transform.localEulerAngles.y < 112.5f){
                    BallsPlate.transform.localEulerAngles = new Vector3(0, 90, -10);
                    GameController.PhysMat = 2;
                }
                    else
                    if (BallsPlate.transform.localEulerAngles.y >= 112.5f && BallsPlate.transform.localEulerAngles.y < 157.5f){
                    BallsPlate.transform.localEulerAngles = new Vector3(7, 135, -7);
                    GameController.PhysMat = 6;
                }
                    else
                    if (BallsPlate.transform.localEulerAngles.y >= 157.5f && BallsPlate.transform.localEulerAngles.y < 202.5f){
                    BallsPlate.transform.localEulerAngles = new Vector3(10, 180, 0);
                    GameController.PhysMat = 1;
                }
                    else
                    if (BallsPlate.transform.eulerAngles.y >= 202.5f && BallsPlate.transform.localEulerAngles.y < 247.5f){
                    BallsPlate.transform.localEulerAngles = new Vector3(7, 225, 7);
                    GameController.PhysMat = 4;
                }
                    else
                    if (BallsPlate.transform.localEulerAngles.y >= 247.5f && BallsPlate.transform.localEulerAngles.y < 292.5f){
                    BallsPlate.transform.localEulerAngles = new Vector3(0, 270, 10);
                    GameController.PhysMat = 3;
                }
                    else
                    if (BallsPlate.transform.localEulerAngles.y >= 292.5f && BallsPlate.transform.localEulerAngles.y < 337.5f){
                    BallsPlate.transform.localEulerAngles = new Vector3(-7, 315, 7);
                    GameController.PhysMat = 7;
                }
            }
                else
                BallsPlate.transform.Rotate(0, HscrollPositionX * -1, 0);
        }
        else {

            // The press point is kept for the whole drag, and the delta is computed from it again
            // on every frame.
            if (Input.GetMouseButtonDown(0))
                mouseXpressed = Input.mousePosition.x;
            // The int cast truncates toward zero: a 200-pixel drag gives 2 degrees per frame, and
            // any drag under 90 pixels gives 0.
            mouseXdelta = (int)((Input.mousePosition.x - mouseXpressed) / 90);

            // Unlike touch, the plate turns with the sign of the drag. It keeps turning every
            // frame while the button is held above the bottom strip.
            if (Input.GetMouseButton(0))
                if (Input.mousePosition.y > 100 * o_script.multiph)
                    BallsPlate.transform.Rotate(0, mouseXdelta, 0);

            // Snapping happens only on the frame the button is released, using the same sector
            // table as the touch path.
            if (Input.GetMouseButtonUp(0)){

                // Logs the release angle that the sector tests below read.
                Debug.Log(BallsPlate.transform.eulerAngles.y);

                if ((BallsPlate.transform.eulerAngles.y < 22.5f && BallsPlate.transform.eulerAngles.y > 0) || BallsPlate.transform.eulerAngles.y >= 337.5f)
			    {
					BallsPlate.transform.localEulerAngles = new Vector3(-10, 0, 0);
					GameController.PhysMat = 0;
			    }
                else
                 if (BallsPlate.transform.localEulerAngles.y >= 22.5f && BallsPlate.transform.localEulerAngles.y < 67.5f)
                {
                 	BallsPlate.transform.localEulerAngles = new Vector3(-7, 45, -7);
                 	GameController.PhysMat = 5;
                }
                else
                 if (BallsPlate.transform.eulerAngles.y >= 67.5f && BallsPlate.transform.localEulerAngles.y < 112.5f)
                {
                 	BallsPlate.transform.localEulerAngles = new Vector3(0, 90, -10);
                 	GameController.PhysMat = 2;
                }
                else
                 if (BallsPlate.transform.localEulerAngles.y >= 112.5f && BallsPlate.transform.localEulerAngles.y < 157.5f)
                {
                 	BallsPlate.transform.localEulerAngles = new Vector3(7, 135, -7);
                 	GameController.PhysMat = 6;
                }
                else
                 if (BallsPlate.transform.localEulerAngles.y >= 157.5f && BallsPlate.transform.localEulerAngles.y < 202.5f)
                {
                 	BallsPlate.transform.localEulerAngles = new Vector3(10, 180, 0);
                 	GameController.PhysMat = 1;
                }
                else
                 if (BallsPlate.transform.eulerAngles.y >= 202.5f && BallsPlate.transform.localEulerAngles.y < 247.5f)
                {
                 	BallsPlate.transform.localEulerAngles = new Vector3(7, 225, 7);
                 	GameController.PhysMat = 4;
                }
                else
                 if (BallsPlate.transform.localEulerAngles.y >= 247.5f && BallsPlate.transform.localEulerAngles.y < 292.5f)
                {
                 	BallsPlate.transform.localEulerAngles = new Vector3(0, 270, 10);
                 	GameController.PhysMat = 3;
                }
                else
                 if (BallsPlate.transform.localEulerAngles.y >= 292.5f && BallsPlate.transform.localEulerAngles.y < 337.5f)
                {
                 	BallsPlate.transform.localEulerAngles = new Vector3(-7, 315, 7);
                 	GameController.PhysMat = 7;
                }
            }
        } // not an iPhone

        // Rebuilt every frame so the label follows the index chosen by the snap.
        BallLabelStr = stringhe[GameController.PhysMat] + "\n  Friction: " + PM[GameController.PhysMat].dynamicFriction +
            "\n  Bouncyness: " + PM[GameController.PhysMat].bouncyness +
            "\n  Roughness: " + PM[GameController.PhysMat].dynamicFriction;


	    // The preview swap runs once for each change of index; OldPhysMat is updated at the end of
	    // the block.
	    if (GameController.PhysMat != OldPhysMat){

	        Vector3 spawnPos = new Vector3();
	        Quaternion spawnRot = new Quaternion();
	        SphereCollider pinscol = null;

	    // The marble choices (0 and 4) use plt as a dynamic body with gravity and the ball's
	    // material. pls is parked kinematic as a trigger at y = 8, and its model is hidden.
	    if (GameController.PhysMat == 0)
	    {
	        // Marble 0 takes its look from the blue marble samples; choice 4 uses the plain marble
	        // samples.
	        playermetal.transform.renderer.material = blumarbleBall2.renderer.material;
	        playerblue.transform.renderer.material = blumarbleBall1.renderer.material;

            playermetal.transform.renderer.enabled = true;
            playerblue.transform.renderer.enabled = true;
            plt.collider.isTrigger = false; 
            plt.rigidbody.isKinematic = false;
            plt.rigidbody.useGravity = true;
            GameController.BallMass = 20;
            plt.rigidbody.mass = GameController.BallMass;
            plt.collider.material = PM[GameController.PhysMat];
            float fhighs = 8;
            Vector3 posyps = pls.transform.position;
            posyps.y = fhighs;
            pls.transform.position = posyps;
            // plso is null until a non-marble ball has been spawned, so it is hidden only when it
            // exists.
            if (plso)
                plso.transform.renderer.enabled = false;
	        pls.rigidbody.isKinematic = true;
	        pls.collider.isTrigger = true;
	    }
	    else
	    if (GameController.PhysMat == 1)
	    {

	        // Each non-marble choice follows one pattern: hide plt and park it kinematic at y = 8
	        // as a trigger, raise pls to y = 8, replace the model under pls with a prefab from
	        // Resources/balls, then make pls dynamic and set its scale, collider radius, mass and
	        // material.
	        playermetal.transform.renderer.enabled = false;
	        playerblue.transform.renderer.enabled = false;
	        plt.rigidbody.isKinematic = true;
	        float fhigh = 8;
	        Vector3 posyp = plt.transform.position;
	        posyp.y = fhigh;
	        plt.transform.position = posyp;
            plt.collider.isTrigger = true;

	            float fhighs = 8;
	            Vector3 posyps = pls.transform.position;
	            posyps.y = fhighs;
	            pls.transform.position = posyps;

	            spawnPos = pls.transform.position;
	            spawnRot = pls.transform.rotation;


                // The previous model is destroyed first so the new one does not stack with it
                // under pls.
                if (plso)
                {
                    Destroy(plso);
                    plso = null;
                }
                // Spawned at the position and rotation of pls, so it sits on its parent when
                // attached.
                plso = (GameObject)Instantiate(Resources.Load("balls/ballPin"), spawnPos, spawnRot);
                plso.transform.parent = pls.transform;

	                pls.collider.isTrigger = false;
	                pls.rigidbody.isKinematic = false;
	                pls.rigidbody.useGravity = true;
                    plso.transform.localScale = new Vector3(4.75f, 4.75f, 4.75f);

                    // pls must carry a SphereCollider. Its radius is set per ball: 3 pinball, 3.25
                    // golf, 4 tennis, 4.5 basket and soft, 4.75 beach.
                    pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
                    pinscol.radius = 3;
                    // BallMass is shared through GameController. The masses are 20 pinball, 15
                    // golf, 10 tennis, 30 basket, 5 beach and 25 soft.
                    GameController.BallMass = 20;
                    pls.rigidbody.mass = GameController.BallMass;
                pls.collider.material = PM[GameController.PhysMat];
	    }
	    else
	    if (GameController.PhysMat == 2)
	    {

	        playermetal.transform.renderer.enabled = false;
	        playerblue.transform.renderer.enabled = false;
	        plt.rigidbody.isKinematic = true;
	        float fhigh = 8;
	        Vector3 posyp = plt.transform.position;
	        posyp.y = fhigh;
	        plt.transform.position = posyp;
            plt.collider.isTrigger = true;

	            float fhighs = 8;
	            Vector3 posyps = pls.transform.position;
	            posyps.y = fhighs;
	            pls.transform.position = posyps;

	            spawnPos = pls.transform.position;
	            spawnRot = pls.transform.rotation;
                if (plso)
                {
                    Destroy(plso);
                    plso = null;
                }
                plso = (GameObject)Instantiate(Resources.Load("balls/ballGolf"), spawnPos, spawnRot);
                plso.transform.parent = pls.transform;
	                pls.collider.isTrigger = false;
	                pls.rigidbody.isKinematic = false;
	                pls.rigidbody.useGravity = true;
                    plso.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);

                    GameController.BallMass = 15;

                    pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
                    pinscol.radius = 3.25f;
                    pls.rigidbody.mass = GameController.BallMass;
                pls.collider.material = PM[GameController.PhysMat];
	    }
	    else
	    if (GameController.PhysMat == 3)
	    {

	        playermetal.transform.renderer.enabled = false;
	        playerblue.transform.renderer.enabled = false;
	        plt.rigidbody.isKinematic = true;
	        float fhigh = 8;
	        Vector3 posyp = plt.transform.position;
	        posyp.y = fhigh;
	        plt.transform.position = posyp;
            plt.collider.isTrigger = true;

	            float fhighs = 8;
	            Vector3 posyps = pls.transform.position;
	            posyps.y = fhighs;
	            pls.transform.position = posyps;

	            spawnPos = pls.transform.position;
	            spawnRot = pls.transform.rotation;
                if (plso)
                {
                    Destroy(plso);
                    plso = null;
                }
                plso = (GameObject)Instantiate(Resources.Load("balls/ballTennis"), spawnPos, spawnRot);
                plso.transform.parent = pls.transform;
	                pls.collider.isTrigger = false;

                    pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
                    pinscol.radius = 4;

	                pls.rigidbody.isKinematic = false;
	                pls.rigidbody.useGravity = true;
                    plso.transform.localScale = new Vector3(1, 1, 1);
                    GameController.BallMass = 10;
                    pls.rigidbody.mass = GameController.BallMass;
                pls.collider.material = PM[GameController.PhysMat];
	    }
	    else
	    if (GameController.PhysMat == 4)
	    {
	        playermetal.transform.renderer.enabled = true;
	        playerblue.transform.renderer.enabled = true;
	        plt.rigidbody.isKinematic = false;
            plt.collider.isTrigger = false;
	        plt.rigidbody.useGravity = true;
	        plt.collider.material = PM[GameController.PhysMat];
	        playermetal.transform.renderer.material = marbleBall2.renderer.material;
	        playerblue.transform.renderer.material = marbleBall1.renderer.material;
            GameController.BallMass = 20;
            if (plso)
                plso.transform.renderer.enabled = false;
		        float fhighs = 8;
		        Vector3 posyps = pls.transform.position;
		        posyps.y = fhighs;
		        pls.transform.position = posyps;
            pls.rigidbody.isKinematic = true;
            pls.collider.isTrigger = true;
            pls.rigidbody.useGravity = false;
	    }
	    else
	    if (GameController.PhysMat == 5)
	    {
	        playermetal.transform.renderer.enabled = false;
	        playerblue.transform.renderer.enabled = false;
	        plt.rigidbody.isKinematic = true;
	        float fhigh = 8;
	        Vector3 posyp = plt.transform.position;
	        posyp.y = fhigh;
	        plt.transform.position = posyp;
            plt.collider.isTrigger = true;
	            float fhighs = 8;
	            Vector3 posyps = pls.transform.position;
	            posyps.y = fhighs;
	            pls.transform.position = posyps;
	            spawnPos = pls.transform.position;
	            spawnRot = pls.transform.rotation;
                if (plso)
                {
                    Destroy(plso);
                    plso = null;
                }
                plso = (GameObject)Instantiate(Resources.Load("balls/ballBasket"), spawnPos, spawnRot);
                plso.transform.parent = pls.transform;
	                pls.collider.isTrigger = false;
	                pls.rigidbody.isKinematic = false;
	                pls.rigidbody.useGravity = true;
                    plso.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
                    pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
                    pinscol.radius = 4.5f;
                    GameController.BallMass = 30;
                    pls.rigidbody.mass = GameController.BallMass;
                pls.collider.material = PM[GameController.PhysMat];
	    }
	    else
	    if (GameController.PhysMat == 6)
	    {
	        playermetal.transform.renderer.enabled = false;
	        playerblue.transform.renderer.enabled = false;
	        plt.rigidbody.isKinematic = true;
	        float fhigh = 8;
	        Vector3 posyp = plt.transform.position;
	        posyp.y = fhigh;
	        plt.transform.position = posyp;
            plt.collider.isTrigger = true;

	            float fhighs = 8;
	            Vector3 posyps = pls.transform.position;
	            posyps.y = fhighs;
	            pls.transform.position = posyps;
	            spawnPos = pls.transform.position;
	            spawnRot = pls.transform.rotation;
                if (plso)
                {
                    Destroy(plso);
                    plso = null;
                }
                plso = (GameObject)Instantiate(Resources.Load("balls/ballBeach"), spawnPos, spawnRot);
                plso.transform.parent = pls.transform;
	                pls.collider.isTrigger = false;
	                pls.rigidbody.isKinematic = false;
	                pls.rigidbody.useGravity = true;
                    plso.transform.localScale = new Vector3(1.45f, 1.45f, 1.45f);
                    GameController.BallMass = 5;

                    pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
                    pinscol.radius = 4.75f;
                    pls.rigidbody.mass = GameController.BallMass;
                pls.collider.material = PM[GameController.PhysMat];
	    }
	    else
	    if (GameController.PhysMat == 7){
	        playermetal.transform.renderer.enabled = false;
	        playerblue.transform.renderer.enabled = false;
	        plt.rigidbody.isKinematic = true;
	        float fhigh = 8;
	        Vector3 posyp = plt.transform.position;
	        posyp.y = fhigh;
	        plt.transform.position = posyp;
            plt.collider.isTrigger = true;
	            float fhighs = 8;
	            Vector3 posyps = pls.transform.position;
	            posyps.y = fhighs;
	            pls.transform.position = posyps;
	            spawnPos = pls.transform.position;
	            spawnRot = pls.transform.rotation;

                if (plso)
                {
                    Destroy(plso);
                    plso = null;
                }
                plso = (GameObject)Instantiate(Resources.Load("balls/ballSoccer"), spawnPos, spawnRot);
                plso.transform.parent = pls.transform;
                pls.collider.isTrigger = false;
                pls.rigidbody.isKinematic = false;
                pls.rigidbody.useGravity = true;
                    plso.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
                    GameController.BallMass = 25;

                    pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
                    pinscol.radius = 4.5f;
                    pls.rigidbody.mass = GameController.BallMass;
                pls.collider.material = PM[GameController.PhysMat];
	    }

	        // Logs the name of the material now in use.
	        Debug.Log(PM[GameController.PhysMat].name);

	        OldPhysMat = GameController.PhysMat;
	    }

        // A body whose linear and angular velocity are both exactly zero gets a small upward push.
        // AddForce also wakes a sleeping rigidbody, and it has no effect on a kinematic one, such
        // as whichever body is parked.
        if (plt.rigidbody.angularVelocity == Vector3.zero && plt.rigidbody.velocity == Vector3.zero)
	        plt.rigidbody.AddForce(0, 10, 0);
	    // pls is pushed with half the current BallMass, for example 10 for the pinball's 20.
	    if (pls.rigidbody.angularVelocity == Vector3.zero && pls.rigidbody.velocity == Vector3.zero)
	        pls.rigidbody.AddForce(0, GameController.BallMass / 2, 0);

	}


    /// <summary>
    /// Applies GameController.PhysMat without any input. It sets up the same bodies and models as
    /// the swap in Update, turns the plate to that index's sector, records OldPhysMat and saves the
    /// index to PlayerPrefs under "PhysMat". Start calls it after building PM, which it needs,
    /// along with the scene objects found there.
    /// </summary>
    public void RestoreSelected()
    {

        Vector3 spawnPos = new Vector3();
        Quaternion spawnRot = new Quaternion();

        SphereCollider pinscol = null;

		if (GameController.PhysMat == 0)
        {

            playermetal.transform.renderer.material = blumarbleBall2.renderer.material;
            playerblue.transform.renderer.material = blumarbleBall1.renderer.material;

            playermetal.transform.renderer.enabled = true;
            playerblue.transform.renderer.enabled = true;
            plt.collider.isTrigger = false;
            plt.rigidbody.isKinematic = false;
            plt.rigidbody.useGravity = true;
            GameController.BallMass = 20;
            plt.rigidbody.mass = GameController.BallMass;
            plt.collider.material = PM[GameController.PhysMat];
            float fhighs = 8;
            Vector3 posyps = pls.transform.position;
            posyps.y = fhighs;
            pls.transform.position = posyps;
            if (plso)
                plso.transform.renderer.enabled = false;
            pls.rigidbody.isKinematic = true;
            pls.collider.isTrigger = true;

            // Each branch ends by turning the plate to its index's sector from the table in
            // Update, so the plate matches the restored choice.
            BallsPlate.transform.localEulerAngles = new Vector3(-10, 0, 0);

        }
        else
        if (GameController.PhysMat == 1)
        {

            playermetal.transform.renderer.enabled = false;
            playerblue.transform.renderer.enabled = false;
            plt.rigidbody.isKinematic = true;
            float fhigh = 8;
            Vector3 posyp = plt.transform.position;
            posyp.y = fhigh;
            plt.transform.position = posyp;
            plt.collider.isTrigger = true;

            float fhighs = 8;
            Vector3 posyps = pls.transform.position;
            posyps.y = fhighs;
            pls.transform.position = posyps;

            spawnPos = pls.transform.position;
            spawnRot = pls.transform.rotation;


            if (plso)
            {
                Destroy(plso);
                plso = null;
            }
            plso = (GameObject)Instantiate(Resources.Load("balls/ballPin"), spawnPos, spawnRot);
            plso.transform.parent = pls.transform;

            pls.collider.isTrigger = false;
            pls.rigidbody.isKinematic = false;
            pls.rigidbody.useGravity = true;
            plso.transform.localScale = new Vector3(4.75f, 4.75f, 4.75f);

            pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
            pinscol.radius = 3;
            GameController.BallMass = 20;
            pls.rigidbody.mass = GameController.BallMass;
            pls.collider.material = PM[GameController.PhysMat];
            BallsPlate.transform.localEulerAngles = new Vector3(10, 180, 0);
        }
        else
        if (GameController.PhysMat == 2)
        {

            playermetal.transform.renderer.enabled = false;
            playerblue.transform.renderer.enabled = false;
            plt.rigidbody.isKinematic = true;
            float fhigh = 8;
            Vector3 posyp = plt.transform.position;
            posyp.y = fhigh;
            plt.transform.position = posyp;
            plt.collider.isTrigger = true;

            float fhighs = 8;
            Vector3 posyps = pls.transform.position;
            posyps.y = fhighs;
            pls.transform.position = posyps;

            spawnPos = pls.transform.position;
            spawnRot = pls.transform.rotation;
            if (plso)
            {
                Destroy(plso);
                plso = null;
            }
            plso = (GameObject)Instantiate(Resources.Load("balls/ballGolf"), spawnPos, spawnRot);
            plso.transform.parent = pls.transform;
            pls.collider.isTrigger = false;
            pls.rigidbody.isKinematic = false;
            pls.rigidbody.useGravity = true;
            plso.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);

            GameController.BallMass = 15;

            pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
            pinscol.radius = 3.25f;
            pls.rigidbody.mass = GameController.BallMass;
            pls.collider.material = PM[GameController.PhysMat];

            BallsPlate.transform.localEulerAngles = new Vector3(0, 90, -10);
        }
        else
        if (GameController.PhysMat == 3)
        {

            playermetal.transform.renderer.enabled = false;
            playerblue.transform.renderer.enabled = false;
            plt.rigidbody.isKinematic = true;
            float fhigh = 8;
            Vector3 posyp = plt.transform.position;
            posyp.y = fhigh;
            plt.transform.position = posyp;
            plt.collider.isTrigger = true;

            float fhighs = 8;
            Vector3 posyps = pls.transform.position;
            posyps.y = fhighs;
            pls.transform.position = posyps;

            spawnPos = pls.transform.position;
            spawnRot = pls.transform.rotation;
            if (plso)
            {
                Destroy(plso);
                plso = null;
            }
            plso = (GameObject)Instantiate(Resources.Load("balls/ballTennis"), spawnPos, spawnRot);
            plso.transform.parent = pls.transform;
            pls.collider.isTrigger = false;

            pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
            pinscol.radius = 4;

            pls.rigidbody.isKinematic = false;
            pls.rigidbody.useGravity = true;
            plso.transform.localScale = new Vector3(1, 1, 1);
            GameController.BallMass = 10;
            pls.rigidbody.mass = GameController.BallMass;
            pls.collider.material = PM[GameController.PhysMat];
            BallsPlate.transform.localEulerAngles = new Vector3(0, 270, 10);
        }
        else
        if (GameController.PhysMat == 4)
        {
            playermetal.transform.renderer.enabled = true;
            playerblue.transform.renderer.enabled = true;
            plt.rigidbody.isKinematic = false;
            plt.collider.isTrigger = false;
            plt.rigidbody.useGravity = true;
            plt.collider.material = PM[GameController.PhysMat];
            playermetal.transform.renderer.material = marbleBall2.renderer.material;
            playerblue.transform.renderer.material = marbleBall1.renderer.material;
            GameController.BallMass = 20;
            if (plso)
                plso.transform.renderer.enabled = false;
            float fhighs = 8;
            Vector3 posyps = pls.transform.position;
            posyps.y = fhighs;
            pls.transform.position = posyps;
            pls.rigidbody.isKinematic = true;
            pls.collider.isTrigger = true;
            pls.rigidbody.useGravity = false;
            BallsPlate.transform.localEulerAngles = new Vector3(7, 225, 7);
        }
        else
        if (GameController.PhysMat == 5)
        {
            playermetal.transform.renderer.enabled = false;
            playerblue.transform.renderer.enabled = false;
            plt.rigidbody.isKinematic = true;
            float fhigh = 8;
            Vector3 posyp = plt.transform.position;
            posyp.y = fhigh;
            plt.transform.position = posyp;
            plt.collider.isTrigger = true;
            float fhighs = 8;
            Vector3 posyps = pls.transform.position;
            posyps.y = fhighs;
            pls.transform.position = posyps;
            spawnPos = pls.transform.position;
            spawnRot = pls.transform.rotation;
            if (plso)
            {
                Destroy(plso);
                plso = null;
            }
            plso = (GameObject)Instantiate(Resources.Load("balls/ballBasket"), spawnPos, spawnRot);
            plso.transform.parent = pls.transform;
            pls.collider.isTrigger = false;
            pls.rigidbody.isKinematic = false;
            pls.rigidbody.useGravity = true;
            plso.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
            pinscol.radius = 4.5f;
            GameController.BallMass = 30;
            pls.rigidbody.mass = GameController.BallMass;
            pls.collider.material = PM[GameController.PhysMat];
            BallsPlate.transform.localEulerAngles = new Vector3(-7, 45, -7);
        }
        else
        if (GameController.PhysMat == 6)
        {
            playermetal.transform.renderer.enabled = false;
            playerblue.transform.renderer.enabled = false;
            plt.rigidbody.isKinematic = true;
            float fhigh = 8;
            Vector3 posyp = plt.transform.position;
            posyp.y = fhigh;
            plt.transform.position = posyp;
            plt.collider.isTrigger = true;
            float fhighs = 8;
            Vector3 posyps = pls.transform.position;
            posyps.y = fhighs;
            pls.transform.position = posyps;
            spawnPos = pls.transform.position;
            spawnRot = pls.transform.rotation;
            if (plso)
            {
                Destroy(plso);
                plso = null;
            }
            plso = (GameObject)Instantiate(Resources.Load("balls/ballBeach"), spawnPos, spawnRot);
            plso.transform.parent = pls.transform;
            pls.collider.isTrigger = false;
            pls.rigidbody.isKinematic = false;
            pls.rigidbody.useGravity = true;
            plso.transform.localScale = new Vector3(1.45f, 1.45f, 1.45f);
            GameController.BallMass = 5;

            pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
            pinscol.radius = 4.75f;
            pls.rigidbody.mass = GameController.BallMass;
            pls.collider.material = PM[GameController.PhysMat];

            BallsPlate.transform.localEulerAngles = new Vector3(7, 135, -7);
        }
        else
        if (GameController.PhysMat == 7){
            playermetal.transform.renderer.enabled = false;
            playerblue.transform.renderer.enabled = false;
            plt.rigidbody.isKinematic = true;
            float fhigh = 8;
            Vector3 posyp = plt.transform.position;
            posyp.y = fhigh;
            plt.transform.position = posyp;
            plt.collider.isTrigger = true;
            float fhighs = 8;
            Vector3 posyps = pls.transform.position;
            posyps.y = fhighs;
            pls.transform.position = posyps;
            spawnPos = pls.transform.position;
            spawnRot = pls.transform.rotation;

            if (plso)
            {
                Destroy(plso);
                plso = null;
            }
            plso = (GameObject)Instantiate(Resources.Load("balls/ballSoccer"), spawnPos, spawnRot);
            plso.transform.parent = pls.transform;
            pls.collider.isTrigger = false;
            pls.rigidbody.isKinematic = false;
            pls.rigidbody.useGravity = true;
            plso.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            GameController.BallMass = 25;

            pinscol = (SphereCollider)pls.GetComponent(typeof(SphereCollider));
            pinscol.radius = 4.5f;
            pls.rigidbody.mass = GameController.BallMass;
            pls.collider.material = PM[GameController.PhysMat];


            BallsPlate.transform.localEulerAngles = new Vector3(-7, 315, 7);
        }

        // An index outside 0-7 matches no branch and throws on this lookup.
        Debug.Log(PM[GameController.PhysMat].name);

        // Keeps Update from swapping the ball again for the same index.
        OldPhysMat = GameController.PhysMat;


        // In this class only this method saves the choice; snapping in Update changes
        // GameController.PhysMat without writing PlayerPrefs.
        PlayerPrefs.SetInt("PhysMat", GameController.PhysMat);


    }


	/// <summary>
	/// Draws one of three states: the selection menu until a button is pressed, the loading picture
	/// while the next level loads, then cleanup once loading has finished.
	/// </summary>
	public void OnGUI()
	{

	    useGUILayout = true;
		// Both iPad-class flags use the iPad skin.
		if (GameController.oniPad || GameController.fourthGen)
		   GUI.skin = iPadgSkin;
		else
	       GUI.skin = gSkin;

        if (!hasLoadStarted)
        {

            // The label is lifted by ipadbutoff*4 + gen4Off*2 pixels and made gen4Off taller: 104
            // up and 12 taller on fourthGen, 88 up on oniPad, unshifted elsewhere.
            GUI.Label(new Rect(165 * o_script.multipw, 258 * o_script.multiph - ipadbutoff * 4 - gen4Off*2, 150 * o_script.multipw, 55 * o_script.multiph + gen4Off), BallLabelStr, "winLabel");

            // Rectangles are scaled by multipw and multiph; for example, with both at 2 the PLAY
            // button sits at x 642 and is 300 wide.
            if (GUI.Button(new Rect(321 * o_script.multipw, 255 * o_script.multiph, 150 * o_script.multipw, 58 * o_script.multiph), new GUIContent("PLAY", "play this level"), "ButtonGreen"))
            {
                // Setting the flag first removes the buttons from later GUI passes, so only one
                // load is started.
                hasLoadStarted = true;
                Application.LoadLevel("DummyScene");
            }
            if (GUI.Button(new Rect(11 * o_script.multipw, 255 * o_script.multiph, 150 * o_script.multipw, 58 * o_script.multiph), new GUIContent("BACK", "play this level"), "ButtonRed"))
            {
                hasLoadStarted = true;
                Application.LoadLevel("DummyMenu");
            }
        }
        else
        if (Application.isLoadingLevel){
            // The picture Start loaded is drawn at the device's full resolution: 1024x768 on
            // oniPad and 960x640 on fourthGen. Other devices draw
            // GameController.smartDeviceLoadPic at 480x320 as it stands.
            if (GameController.oniPad)
                GUI.DrawTexture(new Rect(0, 0, 1024, 768), GameController.smartDeviceLoadPic);
			else
			if (GameController.fourthGen)
                GUI.DrawTexture(new Rect(0, 0, 960, 640), GameController.smartDeviceLoadPic);
            else
                GUI.DrawTexture(new Rect(0, 0, 480, 320), GameController.smartDeviceLoadPic);

            // During a challenge, GameController.myString is shown over the loading picture.
            if (GameController.ChallengeActive)
                GUI.Label(new Rect(40 * o_script.multipw, 270 * o_script.multiph, 400 * o_script.multipw, 24 * o_script.multiph), GameController.myString);

            // Records that loading was seen, so the passes after it finishes free the preview
            // resources.
            isLoading_gone = true;
        }
        else
        {
            // Destroys the preview model and all eight PhysicMaterials, and drops the loading
            // picture and menu references. isLoading_gone stays set, so this block runs again on
            // each later pass.
            if (isLoading_gone)
            {
                Destroy(plso);
                plso = null;
                for (int i = 0; i < 8; i++){
                    Destroy(PM[i]);
                }

                GameController.smartDeviceLoadPic = null;
				menuobj = null;
            }
            // Forces a garbage collection on every GUI pass that reaches this branch.
            GC.Collect();

        }

	}
}
