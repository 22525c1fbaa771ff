/*
 * This drives the translucent HUD bar together with the speed-gauge and boost-button textures.
 * Start picks the device layout, textures and GUI styles, then begins a fade-in. Update advances
 * whichever fade flag is set each frame, and Fade toggles between showing and hiding or reverses a
 * fade that is in progress. fadeIn, fadeOut and FadeSpeed are static, so every GUIHUD instance
 * shares them. The gauge and button are looked up by the names GUImphg and GUIflashbut, so both
 * objects must exist when Start runs.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class GUIHUD : MonoBehaviour
{
 public static int minutes;

 public static int seconds;

 public static int fraction;

 public static float startTime;

 private float FadeStartTime;

 private float FadeTime;

 public static float playTime;

 /// <summary>
 /// A fade lasts 1 / FadeSpeed seconds, so the value 0.5 gives a two-second fade.
 /// </summary>
 public static float FadeSpeed = 0.5f;

 public static bool fadeIn = false;

 public static bool fadeOut = false;

 private bool go;

 public Color HUDColor;

 public GUIStyle redStyle;

 public GUIStyle greenOFStyle;

 public GUIStyle greenBigStyle;

 public GUIStyle greyStyle;

 public GUIStyle blueStyle;

 public GUIStyle WindowTutorial;

 public GUIStyle whiteTextStyle;

 public GUIStyle blueTextStyle;

 public GUISkin gSkin;

 public GUISkin iPadgSkin;

 private GameController o_script;

 private GameObject mphGauge;

 private Texture iPadHUDtexture;

 private GameObject flashButton;

 public GUIHUD()
 {
  go = false;
  HUDColor = new Color(0.5f, 0.5f, 0.5f, 0f);
 }

 public void Start()
 {
  if (!guiTexture)
  {
   Debug.Log("This timer requires a GUITexture component");
   enabled = false;
  }
  else
  {
   mphGauge = GameObject.Find("GUImphg");
   flashButton = GameObject.Find("GUIflashbut");
   o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
   // iPad and fourthGen share the larger textures and the 100x100 gauge and button; the branches
   // below differ only in positions, bar size and style overflow.
   if (GameController.oniPad || GameController.fourthGen)
   {
    mphGauge.guiTexture.texture = (Texture)Resources.Load("speedga_ipad");
    flashButton.guiTexture.texture = (Texture)Resources.Load("boost_ipad");
    // Rect is a struct, so each change is made on a copy and then assigned back to take effect.
    Rect pixelInset = mphGauge.guiTexture.pixelInset;
    pixelInset.width = 100f;
    mphGauge.guiTexture.pixelInset = pixelInset;
    pixelInset = mphGauge.guiTexture.pixelInset;
    pixelInset.height = 100f;
    mphGauge.guiTexture.pixelInset = pixelInset;
    pixelInset = flashButton.guiTexture.pixelInset;
    pixelInset.width = 100f;
    flashButton.guiTexture.pixelInset = pixelInset;
    pixelInset = flashButton.guiTexture.pixelInset;
    pixelInset.height = 100f;
    flashButton.guiTexture.pixelInset = pixelInset;
    iPadHUDtexture = (Texture)Resources.Load("maingui");
    guiTexture.texture = iPadHUDtexture;
    // Styles are taken from fixed customStyles slots 0 to 7, so the skin must keep this order and
    // hold at least eight entries; the same mapping is repeated for gSkin.
    redStyle = iPadgSkin.customStyles[0];
    greenOFStyle = iPadgSkin.customStyles[1];
    greenBigStyle = iPadgSkin.customStyles[2];
    greyStyle = iPadgSkin.customStyles[3];
    WindowTutorial = iPadgSkin.customStyles[4];
    whiteTextStyle = iPadgSkin.customStyles[5];
    blueTextStyle = iPadgSkin.customStyles[6];
    blueStyle = iPadgSkin.customStyles[7];
    if (GameController.oniPad)
    {
     pixelInset = mphGauge.guiTexture.pixelInset;
     pixelInset.x = 412f;
     mphGauge.guiTexture.pixelInset = pixelInset;
     pixelInset = mphGauge.guiTexture.pixelInset;
     pixelInset.y = -384f;
     mphGauge.guiTexture.pixelInset = pixelInset;
     pixelInset = flashButton.guiTexture.pixelInset;
     pixelInset.x = -512f;
     flashButton.guiTexture.pixelInset = pixelInset;
     pixelInset = flashButton.guiTexture.pixelInset;
     pixelInset.y = -384f;
     flashButton.guiTexture.pixelInset = pixelInset;
     pixelInset = guiTexture.pixelInset;
     pixelInset.width = 1024f;
     guiTexture.pixelInset = pixelInset;
     pixelInset = guiTexture.pixelInset;
     pixelInset.height = 98f;
     guiTexture.pixelInset = pixelInset;
     pixelInset = guiTexture.pixelInset;
     pixelInset.y = 284f;
     guiTexture.pixelInset = pixelInset;
     pixelInset = guiTexture.pixelInset;
     pixelInset.x = -512f;
     guiTexture.pixelInset = pixelInset;
     // Negative overflow pulls redStyle's drawn background inward by that many pixels on each
     // side.
     redStyle.overflow.left = -4;
     redStyle.overflow.right = -4;
     redStyle.overflow.top = -4;
     redStyle.overflow.bottom = -4;
    }
    else
    {
     redStyle.overflow.left = -4;
     redStyle.overflow.right = -4;
     redStyle.overflow.top = -12;
     redStyle.overflow.bottom = -12;
     pixelInset = mphGauge.guiTexture.pixelInset;
     pixelInset.x = 380f;
     mphGauge.guiTexture.pixelInset = pixelInset;
     pixelInset = mphGauge.guiTexture.pixelInset;
     pixelInset.y = -320f;
     mphGauge.guiTexture.pixelInset = pixelInset;
     pixelInset = flashButton.guiTexture.pixelInset;
     pixelInset.x = -480f;
     flashButton.guiTexture.pixelInset = pixelInset;
     pixelInset = flashButton.guiTexture.pixelInset;
     pixelInset.y = -320f;
     flashButton.guiTexture.pixelInset = pixelInset;
     pixelInset = guiTexture.pixelInset;
     pixelInset.height = 92f;
     guiTexture.pixelInset = pixelInset;
     pixelInset = guiTexture.pixelInset;
     pixelInset.width = 960f;
     guiTexture.pixelInset = pixelInset;
     pixelInset = guiTexture.pixelInset;
     pixelInset.y = 244f;
     guiTexture.pixelInset = pixelInset;
     pixelInset = guiTexture.pixelInset;
     pixelInset.x = -480f;
     guiTexture.pixelInset = pixelInset;
    }
   }
   else
   {
    redStyle = gSkin.customStyles[0];
    greenOFStyle = gSkin.customStyles[1];
    greenBigStyle = gSkin.customStyles[2];
    greyStyle = gSkin.customStyles[3];
    WindowTutorial = gSkin.customStyles[4];
    whiteTextStyle = gSkin.customStyles[5];
    blueTextStyle = gSkin.customStyles[6];
    blueStyle = gSkin.customStyles[7];
   }
   // This guards against a zero speed, which would freeze FadeTime at 0 and make Fade divide by
   // zero when it reverses a fade.
   if (FadeSpeed == 0f)
   {
    FadeSpeed = 1f;
   }
   guiTexture.color = HUDColor;
   StartTimer();
  }
 }

 public void Update()
 {
  if (fadeIn)
  {
   FadeIn();
  }
  if (fadeOut)
  {
   FadeOut();
  }
 }

 public void StartTimer()
 {
  startTime = Time.time;
  go = true;
  FadeStartTime = Time.time;
  fadeIn = true;
 }

 public void StopTimer()
 {
  go = false;
 }

 public void Fade()
 {
  if (!fadeIn && !fadeOut)
  {
   FadeStartTime = Time.time;
   // The exact comparison works because a finished fade-in leaves alpha at exactly 0.33, and this
   // branch only runs when neither fade flag is set.
   if (HUDColor.a == 0.33f)
   {
    fadeOut = true;
    return;
   }
   // The three textures are re-enabled before the fade-in starts.
   guiTexture.enabled = true;
   mphGauge.guiTexture.enabled = true;
   flashButton.guiTexture.enabled = true;
   fadeIn = true;
  }
  else
  {
   // To reverse a fade, the start time is shifted so the new fade begins at progress 1 - FadeTime.
   // With FadeSpeed 0.5 and FadeTime 0.3, the start moves 1.4 s back and the next frame computes
   // 0.7. Because SmoothStep is symmetric, the alpha then continues from the same value instead of
   // jumping.
   FadeStartTime = Time.time - (1f - FadeTime) / FadeSpeed;
   fadeIn = !fadeIn;
   fadeOut = !fadeOut;
  }
 }

 public void FadeIn()
 {
  // FadeTime grows from 0 to 1 over 1 / FadeSpeed seconds. SmoothStep clamps it, so from 1 onward
  // alpha is exactly 0.33 and the fade ends.
  FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
  HUDColor.a = Mathf.SmoothStep(0f, 0.33f, FadeTime);
  guiTexture.color = HUDColor;
  // The gauge and button fade to twice the bar's alpha, 0.66 at full, so they stay more opaque
  // than the bar.
  mphGauge.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, HUDColor.a * 2f);
  flashButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, HUDColor.a * 2f);
  if (HUDColor.a == 0.33f)
  {
   fadeIn = false;
  }
 }

 public void FadeOut()
 {
  // This uses the same timing as FadeIn with the endpoints swapped, and clamped progress lands on
  // exactly 0, which stops the fade. The textures stay enabled at zero alpha.
  FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
  HUDColor.a = Mathf.SmoothStep(0.33f, 0f, FadeTime);
  guiTexture.color = HUDColor;
  mphGauge.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, HUDColor.a * 2f);
  flashButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, HUDColor.a * 2f);
  if (HUDColor.a == 0f)
  {
   fadeOut = false;
  }
 }

 public void Main()
 {
 }
}
