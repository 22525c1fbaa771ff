/*
 * This shows the time elapsed since StartTimer on the attached GUIText, formatted as
 * minutes'seconds''.hundredths, and fades the text in and out. Start positions the text for iPad,
 * fourthGen or other devices, then starts the clock and a fade-in. Update reformats the time each
 * frame while the clock runs and steps any active fade. The time fields and fade flags are static,
 * so every instance shares them and whichever one runs overwrites them.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class GUITimer : MonoBehaviour
{
 public static int minutes;

 public static int seconds;

 public static int fraction;

 public static float startTime;

 public Font iPadfont;

 public Material iPadfontmat;

 public float FadeStartTime;

 public float FadeTime;

 public static float playTime;

 private GameController o_script;

 public static float FadeSpeed = 0.25f;

 public static bool fadeIn = false;

 public static bool fadeOut = false;

 private bool go;

 public Color TimerColor;

 public GUITimer()
 {
  go = false;
  TimerColor = new Color(1f, 1f, 1f, 0f);
 }

 public void Start()
 {
  o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
  if (!guiText)
  {
   Debug.Log("This timer requires a GUIText component");
   enabled = false;
  }
  else
  {
   if (GameController.oniPad)
   {
    guiText.font = iPadfont;
    guiText.material = iPadfontmat;
    Vector2 pixelOffset = guiText.pixelOffset;
    pixelOffset.y = 345f;
    guiText.pixelOffset = pixelOffset;
    pixelOffset = guiText.pixelOffset;
    pixelOffset.x = 0f;
    guiText.pixelOffset = pixelOffset;
   }
   else if (GameController.fourthGen)
   {
    guiText.font = iPadfont;
    guiText.material = iPadfontmat;
    Vector2 pixelOffset = guiText.pixelOffset;
    pixelOffset.y = 300f;
    guiText.pixelOffset = pixelOffset;
    pixelOffset = guiText.pixelOffset;
    pixelOffset.x = 0f;
    guiText.pixelOffset = pixelOffset;
   }
   else
   {
    Vector2 pixelOffset = guiText.pixelOffset;
    pixelOffset.y = 149f;
    guiText.pixelOffset = pixelOffset;
    pixelOffset = guiText.pixelOffset;
    pixelOffset.x = 0f;
    guiText.pixelOffset = pixelOffset;
   }
   if (FadeSpeed == 0f)
   {
    FadeSpeed = 1f;
   }
   guiText.material.color = TimerColor;
   StartTimer();
  }
 }

 public void Update()
 {
  if (go)
  {
   playTime = Time.time - startTime;
   // For a playTime of 75.437, this gives minutes 1, seconds 15 and fraction 43, which is shown as
   // 1'15''.43.
   minutes = checked((int)(playTime / 60f));
   seconds = checked((int)(playTime % 60f));
   fraction = checked((int)(playTime * 100f % 100f));
   string minutesText = null;
   string secondsText = null;
   string fractionText = null;
   // Values below 10 get a leading zero so that seconds and hundredths take two digits, so 5
   // becomes 05.
   if (Mathf.Abs(seconds) > 9)
   {
    secondsText = Mathf.Abs(seconds).ToString();
   }
   else
   {
    secondsText = "0" + Mathf.Abs(seconds);
   }
   if (Mathf.Abs(fraction) > 9)
   {
    fractionText = Mathf.Abs(fraction).ToString();
   }
   else
   {
    fractionText = "0" + Mathf.Abs(fraction);
   }
   // Any negative part gets a minus prefix, because the padded fields above use absolute values.
   if (seconds >= 0 && fraction >= 0 && minutes >= 0)
   {
    minutesText = minutes.ToString();
   }
   else
   {
    minutesText = "-" + minutes;
   }
   guiText.text = minutesText + "'" + secondsText + "''." + fractionText;
  }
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

 /// <summary>
 /// This only freezes the displayed time; any fade in progress keeps running in Update.
 /// </summary>
 public void StopTimer()
 {
  go = false;
 }

 public void Fade()
 {
  if (!fadeIn && !fadeOut)
  {
   FadeStartTime = Time.time;
   if (TimerColor.a == 1f)
   {
    Debug.Log(TimerColor.a);
    fadeOut = true;
    return;
   }
   guiText.enabled = true;
   fadeIn = true;
  }
  else
  {
   // This reverses a running fade from the same alpha. With FadeSpeed 0.25 and FadeTime 0.4, the
   // start moves 2.4 s back, so progress resumes at 0.6, and the symmetric SmoothStep gives the
   // current alpha.
   FadeStartTime = Time.time - (1f - FadeTime) / FadeSpeed;
   fadeIn = !fadeIn;
   fadeOut = !fadeOut;
  }
 }

 public void FadeIn()
 {
  // Progress reaches 1 after 1 / FadeSpeed seconds, which is four seconds at the default of 0.25;
  // the clamped SmoothStep then yields exactly 1 and the fade stops.
  FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
  TimerColor.a = Mathf.SmoothStep(0f, 1f, FadeTime);
  guiText.material.color = TimerColor;
  if (TimerColor.a == 1f)
  {
   fadeIn = false;
  }
 }

 public void FadeOut()
 {
  FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
  TimerColor.a = Mathf.SmoothStep(1f, 0f, FadeTime);
  guiText.material.color = TimerColor;
  if (TimerColor.a == 0f)
  {
   fadeOut = false;
  }
 }

 public void Main()
 {
 }
}
