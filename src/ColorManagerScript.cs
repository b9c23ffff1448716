/*
 * Tints the renderers of an object and all its children, either once through SetColor or step by
 * step through Blinking and Appear. Update does nothing, so callers must call Blinking or Appear
 * every frame to animate.
 */
using UnityEngine;

public class ColorManagerScript : MonoBehaviour {

	private Transform[] allChildren;

	public ColorManagerScript() {

	}

	// Use this for initialization
	void Start () {
		// Collected once in Start, so children added later are not tinted; the result also
		// includes this object's own transform.
		allChildren = GetComponentsInChildren<Transform>();
	}

	private bool animFlag;


	private float lerpProcess;
	private Color currentColor;

	// Update is called once per frame
	void Update () {
		
		}

	public void SetColor(Color _color) {
		foreach(Transform child in allChildren) {
			if(child.gameObject.renderer != null) {
				child.gameObject.renderer.material.color = _color;
			}
		}
	}

	public void Blinking(Color _color1, Color _color2, float _durationOfBlink) {

		if(lerpProcess < 1) {
			lerpProcess += Time.deltaTime/_durationOfBlink;
		}

		if(!animFlag) {
			currentColor = Color.Lerp(_color1, _color2, lerpProcess);
		} else {
			currentColor = Color.Lerp(_color2, _color1, lerpProcess);
		}

		foreach(Transform child in allChildren) {
			if(child.gameObject.renderer != null) {
				child.gameObject.renderer.material.color = currentColor;
			}
		}	

		// The direction flips only when the colour equals an end colour exactly; once lerpProcess
		// reaches 1, Lerp returns that end colour, progress resets to 0 and the next call fades
		// back.
		if(currentColor == _color2) {
			animFlag = true;
			lerpProcess = 0;
		}
		
		if (currentColor == _color1) {
			animFlag = false;
			lerpProcess = 0;
		}

	}

	public void Appear(float _durationOfAppear) {

		lerpProcess += Time.deltaTime/_durationOfAppear;

		currentColor = Color.Lerp(new Color(1,1,1,0), new Color(1,1,1,1), lerpProcess);


		foreach(Transform child in allChildren) {
			if(child.gameObject.renderer != null) {
				child.gameObject.renderer.material.color = currentColor;
			}
		}	

		if(currentColor == new Color(1,1,1,1)) {
		}

	}



}
