/*
 * Draws an empty full-screen GUI box behind dialogs while open, fading its alpha in and out.
 * Disappear starts a fade and passes Close as the callback for its end, while Close hides the box
 * at once.
 */
using UnityEngine;

public class ClosingGUIPlane : SingletonMonoBehaviour<ClosingGUIPlane> {
    bool isOpen;
    GUIAlphaAnimator alphaAnimator = new GUIAlphaAnimator();

    int depth;

    private void Awake() {
        name = "ClosingGUIPlaneManager";
        DontDestroyOnLoad(this);
        hideFlags = HideFlags.None;
        depth = -1;
        alphaAnimator = new GUIAlphaAnimator();
    }

    private void OnGUI() {
        if (isOpen) {
            // Depth -1 puts this box behind the dialog window, which draws at -2 and so on top.
            GUI.depth = depth;

            alphaAnimator.AnimateAlpha();

            GUI.matrix = Utils.GetInstance().guiMatrix;
            GUI.Box(new Rect(0, 0, Utils.ScreenWidth, Utils.ScreenHeight), string.Empty);
        }
    }

    public void Open() {
        alphaAnimator.Appear();
        isOpen = true;
    }

    public void Disappear() {
        alphaAnimator.Disappear(Close);
    }

    public void Close() {
        isOpen = false;
    }

    public bool isOpened() {
        return isOpen;
    }

}
