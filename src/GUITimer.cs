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
    Vector2 pixelOffset2 = guiText.pixelOffset;
    pixelOffset2.x = 0f;
    guiText.pixelOffset = pixelOffset2;
   }
   else if (GameController.fourthGen)
   {
    guiText.font = iPadfont;
    guiText.material = iPadfontmat;
    Vector2 pixelOffset3 = guiText.pixelOffset;
    pixelOffset3.y = 300f;
    guiText.pixelOffset = pixelOffset3;
    Vector2 pixelOffset4 = guiText.pixelOffset;
    pixelOffset4.x = 0f;
    guiText.pixelOffset = pixelOffset4;
   }
   else
   {
    Vector2 pixelOffset5 = guiText.pixelOffset;
    pixelOffset5.y = 149f;
    guiText.pixelOffset = pixelOffset5;
    Vector2 pixelOffset6 = guiText.pixelOffset;
    pixelOffset6.x = 0f;
    guiText.pixelOffset = pixelOffset6;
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
   minutes = checked((int)(playTime / 60f));
   seconds = checked((int)(playTime % 60f));
   fraction = checked((int)(playTime * 100f % 100f));
   string text = null;
   string text2 = null;
   string text3 = null;
   if (Mathf.Abs(seconds) > 9)
   {
    text2 = Mathf.Abs(seconds).ToString();
   }
   else
   {
    text2 = "0" + Mathf.Abs(seconds);
   }
   if (Mathf.Abs(fraction) > 9)
   {
    text3 = Mathf.Abs(fraction).ToString();
   }
   else
   {
    text3 = "0" + Mathf.Abs(fraction);
   }
   if (seconds >= 0 && fraction >= 0 && minutes >= 0)
   {
    text = minutes.ToString();
   }
   else
   {
    text = "-" + minutes;
   }
   guiText.text = text + "'" + text2 + "''." + text3;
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
   FadeStartTime = Time.time - (1f - FadeTime) / FadeSpeed;
   fadeIn = !fadeIn;
   fadeOut = !fadeOut;
  }
 }

 public void FadeIn()
 {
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
