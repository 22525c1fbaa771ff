/*
 * Every updateInterval seconds, this rewrites the attached GUIText with a status line built from
 * GameController statics. When a challenge is active, the line shows the two names and the time to
 * beat. Otherwise it shows the player's rank with an ordinal suffix, the best score and the
 * world-record score. Start disables the component when there is no GUIText, and otherwise seeds
 * the countdown and the text colour. Update counts the interval down and refreshes the text only
 * when it expires.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class FPS : MonoBehaviour
{
 public float updateInterval;

 private GameController o_script;

 private float accum;

 private int frames;

 private float timeleft;

 private string OrdStr;

 public Color FPSColor;

 public FPS()
 {
  updateInterval = 0.5f;
  accum = 0f;
  frames = 0;
  // This colour is applied to the text material in Start, and its alpha of 0 makes that material
  // colour fully transparent.
  FPSColor = new Color(1f, 1f, 1f, 0f);
 }

 public void Start()
 {
  if (!guiText)
  {
   print("FramesPerSecond needs a GUIText component!");
   enabled = false;
  }
  else
  {
   o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
   timeleft = updateInterval;
   guiText.material.color = FPSColor;
  }
 }

 public void Update()
 {
  timeleft -= Time.deltaTime;
  accum += Time.timeScale / Time.deltaTime;
  frames = checked(frames + 1);
  // This fires once timeleft reaches zero or below, and the countdown is reset afterwards, so the
  // default of 0.5 refreshes the text about twice a second.
  if (!(timeleft > 0))
  {
   // OrdStr is only recomputed inside this branch; in every other case the last computed suffix is
   // reused.
   if (GameController.OFLoggedIn && GameController.PlayerRank > 0)
   {
    string rankText = GameController.PlayerRank.ToString();
    string lastDigitText = rankText.Substring(checked(rankText.Length - 1), 1);
    int lastDigit = int.Parse(lastDigitText);
    if (rankText.Length > 1)
    {
     string lastTwoDigitsText = rankText.Substring(checked(rankText.Length - 2), 2);
     // Ranks whose last two digits are 11, 12 or 13 always take "th", so 112 gives "112th", while
     // 22 falls through to the last-digit switch and gives "22nd".
     if (int.Parse(lastTwoDigitsText) < 11 || int.Parse(lastTwoDigitsText) > 13)
     {
      switch (lastDigit)
      {
       case 1:
        OrdStr = "st";
        break;
       case 2:
        OrdStr = "nd";
        break;
       case 3:
        OrdStr = "rd";
        break;
       default:
        OrdStr = "th";
        break;
      }
     }
     else
     {
      OrdStr = "th";
     }
    }
    else
    {
     switch (lastDigit)
     {
      case 1:
       OrdStr = "st";
       break;
      case 2:
       OrdStr = "nd";
       break;
      case 3:
       OrdStr = "rd";
       break;
      default:
       OrdStr = "th";
       break;
     }
    }
   }
   if (GameController.ChallengeActive)
   {
    guiText.text = GameController.ChallengeSender + " vs " + GameController.OFplayername + " time to beat: " + PlayerPrefs.GetString("IncomingChallengeTime");
   }
   else if (GameController.PlayerRank > 0)
   {
    guiText.text = "Your rank: " + GameController.PlayerRank + OrdStr + " Your best: " + GameController.PlayerScore + " WR: " + GameController.firstOnActualTrackScore;
   }
   else
   {
    guiText.text = "Your rank: Not ranked  WR: " + GameController.firstOnActualTrackScore;
   }
   timeleft = updateInterval;
   accum = 0f;
   frames = 0;
  }
 }

 public void Main()
 {
 }
}
