/*
 * This shows GameController.PlayerActualSpeed on the attached GUIText every frame while running,
 * and fades the text in and out. Start places the text for iPad, fourthGen or other devices,
 * applies the transparent starting colour and calls StartMph, which begins the updates and a
 * fade-in. Fade toggles visibility, or reverses a fade partway through. The fade flags and
 * FadeSpeed are static, so every instance shares them.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class GUImph : MonoBehaviour
{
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

 public Color mphColor;

 public GUImph()
 {
  go = false;
  // The colour is dark blue with alpha 0, so the readout stays invisible until the fade-in raises
  // its alpha.
  mphColor = new Color(0.01f, 0.02f, 0.25f, 0f);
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
    pixelOffset.y = -315f;
    guiText.pixelOffset = pixelOffset;
    pixelOffset = guiText.pixelOffset;
    pixelOffset.x = 462f;
    guiText.pixelOffset = pixelOffset;
   }
   else if (GameController.fourthGen)
   {
    guiText.font = iPadfont;
    guiText.material = iPadfontmat;
    Vector2 pixelOffset = guiText.pixelOffset;
    pixelOffset.y = -250f;
    guiText.pixelOffset = pixelOffset;
    pixelOffset = guiText.pixelOffset;
    pixelOffset.x = 430f;
    guiText.pixelOffset = pixelOffset;
   }
   else
   {
    Vector2 pixelOffset = guiText.pixelOffset;
    pixelOffset.y = -119f;
    guiText.pixelOffset = pixelOffset;
    pixelOffset = guiText.pixelOffset;
    pixelOffset.x = 208f;
    guiText.pixelOffset = pixelOffset;
   }
   if (FadeSpeed == 0f)
   {
    FadeSpeed = 1f;
   }
   guiText.material.color = mphColor;
   StartMph();
  }
 }

 public void Update()
 {
  if (go)
  {
   // Concatenating with an empty string turns the speed into its default text form.
   guiText.text = string.Empty + GameController.PlayerActualSpeed;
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

 public void StartMph()
 {
  go = true;
  FadeStartTime = Time.time;
  fadeIn = true;
 }

 public void StopMph()
 {
  // This stops the refresh, so the last speed shown stays on screen.
  go = false;
 }

 public void Fade()
 {
  if (!fadeIn && !fadeOut)
  {
   FadeStartTime = Time.time;
   if (mphColor.a == 1f)
   {
    fadeOut = true;
    return;
   }
   guiText.enabled = true;
   fadeIn = true;
  }
  else
  {
   // Shifting the start back by (1 - FadeTime) / FadeSpeed makes the reversed fade resume at the
   // same alpha. For example, a FadeTime of 0.2 at speed 0.25 moves the start 3.2 s back, which
   // gives progress 0.8.
   FadeStartTime = Time.time - (1f - FadeTime) / FadeSpeed;
   fadeIn = !fadeIn;
   fadeOut = !fadeOut;
  }
 }

 public void FadeIn()
 {
  // At speed 0.25 a full fade takes four seconds, and the clamped SmoothStep ends exactly on 1,
  // which clears fadeIn.
  FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
  mphColor.a = Mathf.SmoothStep(0f, 1f, FadeTime);
  guiText.material.color = mphColor;
  if (mphColor.a == 1f)
  {
   fadeIn = false;
  }
 }

 public void FadeOut()
 {
  FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
  mphColor.a = Mathf.SmoothStep(1f, 0f, FadeTime);
  guiText.material.color = mphColor;
  if (mphColor.a == 0f)
  {
   fadeOut = false;
  }
 }

 public void Main()
 {
 }
}
