/*
 * Shows a white label that rises one unit per second and fades out, then hides itself until the
 * next Show.
 */
using UnityEngine;

public class BonusUpTextScript : MonoBehaviour {
	private Color startColor;
	private Color currentColor;

	private bool isShowing;

	private TextMesh textMesh;

	// Use this for initialization
	void Start () {
		startColor = Color.white;
		textMesh = gameObject.GetComponent<TextMesh>();
		textMesh.font = GUIFactoryScript.Instance.mainFont;
	}
	
	// Update is called once per frame
	void Update () {
		if (isShowing) {
			// Alpha drops by 1.5 per second, so starting from 1 it falls below 0.1 after about 0.6
			// seconds, and the renderer is then switched off.
			currentColor.a -= 1.5f * Time.deltaTime;
			transform.Translate(Vector3.up * Time.deltaTime);
			renderer.material.color = currentColor;

			if (currentColor.a < 0.1) {
				isShowing = false;
				renderer.enabled = false;
			}
		}

	}

	public void Show(Vector3 position, string text) {
		currentColor = startColor;
		textMesh.text = text;
		transform.position = position;
		isShowing = true;
		renderer.enabled = true;
		renderer.material.color = currentColor;
	}
}
