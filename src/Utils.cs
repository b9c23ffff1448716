/*
 * Holds the 480 by 320 virtual screen size, a lazily created GUI scaling matrix, and small angle,
 * bool and colour conversions.
 */
using UnityEngine;

public class Utils {

	public const float ScreenHeight =  320f;
	public const float ScreenWidth = 480f;

	public static Utils Instance;
	public Matrix4x4 guiMatrix;

	public Utils () {
		// Maps virtual GUI units to pixels, e.g. a 960 by 640 screen gives a scale of 2 by 2; the
		// scale is computed once, on the first GetInstance call.
		Vector3 scale = new Vector3 (Screen.width / ScreenWidth, Screen.height / ScreenHeight, 1f);
		guiMatrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
	}
	
	public static Utils GetInstance() {
		if(Instance == null) {
			Instance = new Utils ();
		}
		return Instance;
	}

	public static float ClampAngle(float angle, float min, float max) {
		// Only angles below 90 or above 270 are shifted into -180..180 along with the limits, so
		// 300..60 becomes -60..60. For example, 350 becomes -10, stays within the range and comes
		// back as 350.
		if (angle < 90 || angle > 270){     // if angle in the critic region...
			if (angle > 180) angle -= 360;  // convert all angles to -180..+180
			
			if (max > 180) max -= 360;
			if (min > 180) min -= 360;
		}
		angle = Mathf.Clamp(angle, min, max);
		
		if (angle < 0) angle += 360;  // if angle negative, convert to 0..360
		
		return angle;
	}
	
	public static bool IntToBool(int value) {
		if (value > 0) {
			return true;
		}
		return false;
	}

	public static int BoolToInt(bool value) {
		if (value == true) {
			return 1;
		}
		return 0;
	}

	public Color ConvertColorFrom255(int r, int g, int b) {
		return new Color(r/255f, g/255f, b/255f);
	}

	public Color ConvertColorFrom255(int r, int g, int b, int a) {
		return new Color(r/255f, g/255f, b/255f, a/255f);
	}
	
}
