/*
 * Shows a modal Yes/No dialog over the dimming plane from ClosingGUIPlane and calls the delegate
 * for the chosen answer; either delegate may be null. Open fades in both the dialog and the plane.
 * No fades both out and closes them when the fade ends, while Yes hides both at once after its
 * delegate runs.
 */
using UnityEngine;

public class DialogWindowScipt : SingletonMonoBehaviour<DialogWindowScipt> {
	VoidDelegate okDelegate;
	VoidDelegate noDelegate;

	bool isOpen;
	GUIAlphaAnimator alphaAnimator;
	string text;

	int depth;

	private void Awake() {
		name = "DialogWindowManager";
		text = "TestText";
		hideFlags = HideFlags.None;
		alphaAnimator = new GUIAlphaAnimator();
		DontDestroyOnLoad(this);
		depth = -2;
	}

	public void Open(VoidDelegate _okDelegate, VoidDelegate _noDelegate, string _text) {
		isOpen = true;
		ClosingGUIPlane.Instance.Open();
		
		okDelegate = _okDelegate;
		noDelegate = _noDelegate;
		text = _text;

		alphaAnimator.Appear();
	}

	public void Disappear() {
		alphaAnimator.Disappear(Close);

		ClosingGUIPlane.Instance.Disappear();
	}

	public void Close() {
		isOpen = false;
		ClosingGUIPlane.Instance.Close();
	}

	private void OnGUI() {
		if(isOpen) {
			GUI.depth = depth;
			alphaAnimator.AnimateAlpha();
			GUI.matrix = Utils.GetInstance().guiMatrix;

			// Rects are in the 480 by 320 virtual screen that the GUI matrix scales to real
			// pixels.
			GUI.BeginGroup(new Rect(90,70,300,180), GUIFactoryScript.Instance.dialogFrame);

			// The shared text style is set to 15 only for this label and then set back to 20.
			GUIFactoryScript.Instance.standartText.fontSize = 15;
			GUI.Label(new Rect(100,40,100,20), text, GUIFactoryScript.Instance.standartText);
			GUIFactoryScript.Instance.standartText.fontSize = 20;
			

			if(GUI.Button(new Rect(40,110,90,60), "No", GUIFactoryScript.Instance.standartButton)) {
				AudioManagerScript.Instance.PlayClickSound();
				if(noDelegate != null) {
					noDelegate();
				}
				Disappear();				
			}
			
			if(GUI.Button(new Rect(170,110,90,60), "Yes", GUIFactoryScript.Instance.standartButton)) {
				AudioManagerScript.Instance.PlayClickSound();
				if(okDelegate != null) {
					okDelegate();
				}

				Close();
			}

			GUI.EndGroup();
		}
	}

}
