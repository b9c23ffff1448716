/*
 * Plain data for one weapon: damage, spread limits and rates, firing delay, automatic flag, model
 * and shot sound.
 */
using UnityEngine;

public class Weapon
{
	public int damage;
	public float decreasePerSecond;
	public bool isAutomatic;
	public int maxCrossSpread;
	public float maxSpread;
	public float minSpread;
	public float hittingRadius;
	public float spreadPerSecond;
	public float shotDelay;
	public float spread;
	public GameObject model;
	public AudioClip shotSound;
}
