/*
 * Keeps a ring of three floating text objects cloned from the scene object named BonusUpText and
 * parked at (1000,1000,1000). Each ShowBonusUpText call reuses the next clone in turn, so a fourth
 * call takes over the first one.
 */
using System.Collections.Generic;
using UnityEngine;

public class BonusUpManager {
	private List<BonusUpTextScript> BonusUpTexts = new List<BonusUpTextScript>();
	private int currentNumb;

	public BonusUpManager () {
		currentNumb = 0;

		GameObject bonusTextGameObject = GameObject.Find ("BonusUpText");

		GameObject currentTextGameObject;
		BonusUpTextScript currentText;

		for (int i = 0; i < 3; i++) {
			currentTextGameObject = (GameObject)Object.Instantiate(bonusTextGameObject, new Vector3(1000,1000,1000), Quaternion.identity);
			currentText = currentTextGameObject.GetComponent<BonusUpTextScript>();
			
			BonusUpTexts.Add(currentText);
		}
	}

	public void ShowBonusUpText (Vector3 position, string text) {
		if (currentNumb == BonusUpTexts.Count) {
			currentNumb = 0;		
		}
		BonusUpTexts [currentNumb].Show (position, text);
		currentNumb++;	
	}
}
