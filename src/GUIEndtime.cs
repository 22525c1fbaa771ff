/*
 * On start, this switches the attached GUIText to the assigned font and material and moves it
 * down, with a y offset of -18 on iPad and -16 when fourthGen is set. Other devices keep the scene
 * settings, and a missing GUIText disables the component.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class GUIEndtime : MonoBehaviour
{
 public Font iPadfont;

 public Material iPadfontmat;

 private GameController o_script;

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
    pixelOffset.y = -18f;
    guiText.pixelOffset = pixelOffset;
   }
   else if (GameController.fourthGen)
   {
    guiText.font = iPadfont;
    guiText.material = iPadfontmat;
    Vector2 pixelOffset = guiText.pixelOffset;
    pixelOffset.y = -16f;
    guiText.pixelOffset = pixelOffset;
   }
  }
 }

 public void Main()
 {
 }
}
