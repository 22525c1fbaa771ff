/*
 * Awake turns off iPhone screen dimming when this component starts.
 */
using UnityEngine;

[System.Serializable]
public class LogoScreen2 : MonoBehaviour {
	public void Awake() {
		iPhoneSettings.screenCanDarken = false;
	}
}
