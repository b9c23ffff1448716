/*
 * Keeps a ring of six decal objects cloned from the scene object named Decal and hands them out in
 * turn, so a seventh mark reuses the oldest one. Both overloads share one counter, so placed marks
 * and surface-clamped marks take turns in the same ring.
 */
using System.Collections.Generic;
using UnityEngine;

public class DecalManager {
	private List<DecalScript> Decals = new List<DecalScript>();
	
	private int currentNumb;
	
	public DecalManager () {
		GameObject decalGameObject = GameObject.Find ("Decal");
		
		GameObject currentDecalGameObject;
		DecalScript currentDecal;
		
		for (int i = 0; i < 6; i++) {
			currentDecalGameObject = (GameObject)Object.Instantiate(decalGameObject, new Vector3(1000,1000,1000), Quaternion.identity);
			currentDecal = currentDecalGameObject.GetComponent<DecalScript>();
			
			Decals.Add(currentDecal);
		}
	}	
	
	public void ShowDecal (Vector3 position, Quaternion rotation) {
		if (currentNumb == Decals.Count) {
			currentNumb = 0;		
		}
		Decals [currentNumb].Show (position, rotation);
		currentNumb++;	
	}

	public void ShowDecal (Vector3 p, Vector3 n, Collider c) {
		if (currentNumb == Decals.Count) {
			currentNumb = 0;		
		}
		Decals [currentNumb].Show (p, n, c);
		currentNumb++;	
	}
}
