/*
 * Spawns and recycles a fixed pool of twelve enemies cloned from the scene object named Enemy. Two
 * independent timers, left and right, each take an idle enemy from the queue and initialise it
 * with a randomly chosen type, and the chances of the later types rise with each spawn. Every 1.1
 * seconds, live enemies that have moved outside Xmin..Xmax are returned to the queue and counted
 * as skipped fruit. pickUpEnemy parks an enemy off-screen, requeues it and lowers the live count.
 */
using UnityEngine;
using System;
using System.Collections;

using System.Collections.Generic;

public class EnemyManagerScript : SingletonMonoBehaviour<EnemyManagerScript> 
{
	public const float Xmin = -11.5f, Xmax = 9f;
	public const float Ymin = 1.0f, Ymax = 10;
	public const float Z = 20.4f;
	
	public bool isGenerating;
	
	/// <summary>
	/// The queue holds idle enemies, and the array holds all twelve and is scanned for strays.
	/// </summary>
	private Queue EnemyQueue = new Queue();
	private ArrayList EnemyArray = new ArrayList();

	/// <summary>
	/// Each side switches to this delay on its first spawn and uses the initial 1.5 seconds until
	/// then.
	/// </summary>
	private float startDelay = 3.5f;	
	
	private float creatingEnemyDelayLeft;
	private float lastEnemyCreatTimeLeft;

	private float creatingEnemyDelayRight;
	private float lastEnemyCreatTimeRight;

	private GameObject Enemy;

	private float firstChance;
	private float secondChance;
	private float thirdChance;
	private float fourthChance;
	private float fifthChance;
	public enum enemiesTypes {
		first,
		second,
		third,
		fourth,
		fifth
	}

	public Texture firstEnemyTexture;	
	public Texture secondEnemyTexture;	
	public Texture thirdEnemyTexture;	
	public Texture fourthEnemyTexture;	
	public Texture fifthEnemyTexture;	
	
	float lastEnemyCheck;
	
	public int enemiesGameCount;
	
	public float enemyLastYPosition;

	bool firstLeft;
	bool firstRight;
	
	void Start ()
	{
		enemiesGameCount = 0;
		
		creatingEnemyDelayLeft = 1.5f;
		creatingEnemyDelayRight = 1.5f;
		
		firstLeft = false;
		firstRight = false;
		
		isGenerating = true;
		
		Enemy = GameObject.Find("Enemy");
		
		lastEnemyCheck = 0;
		
		lastEnemyCreatTimeLeft = 0;
		
		for (int k = 0; k < 12; k++)
		{
			GameObject newEnemy = (GameObject)Instantiate(Enemy);
			
			EnemyQueue.Enqueue(newEnemy);
			EnemyArray.Add(newEnemy);
		}
		
		firstChance = 100.0f;
		secondChance = thirdChance = fourthChance = fifthChance = 0.0f;
	}
	
	void Update ()
	{
		if (isGenerating)
			ControlEnemyCreating();
		
		Control_Enemys();
	}
	
	void ControlEnemyCreating()
	{
		// The first left spawn comes 1.5 s after level load (last time 0 plus delay 1.5). The
		// delay then becomes 3.5 and shrinks by 0.001 to 0.1 per spawn, with a floor of 1.5.
		if (UnityEngine.Time.timeSinceLevelLoad > lastEnemyCreatTimeLeft + creatingEnemyDelayLeft)
		{
			if (!firstLeft) {
				firstLeft = true;
				creatingEnemyDelayLeft = startDelay;
			}

			lastEnemyCreatTimeLeft = UnityEngine.Time.timeSinceLevelLoad;
						
			creatingEnemyDelayLeft -= UnityEngine.Random.Range(0.001f, 0.1f);

			if (creatingEnemyDelayLeft < 1.5f)
					creatingEnemyDelayLeft = 1.5f;

			// When all twelve enemies are live, nothing spawns, but the timer and the chances
			// still advance.
			if (EnemyQueue.Count != 0)
			{
				GameObject enemy = EnemyQueue.Dequeue() as GameObject;
				
				enemiesGameCount++;

				enemy.GetComponent<EnemyScript>().Init(SelectNewEnemyType());
			}

			// First takes what remains of 100, and then the other four grow. Each stops growing
			// once it reaches 20, but the last step can pass that, e.g. 19.0 + 4.0 = 23.0 for the
			// second type.
			firstChance = 100.0f - secondChance - thirdChance - fourthChance - fifthChance;
			if (secondChance < 20.0f) secondChance += UnityEngine.Random.Range(0.1f, 5.0f);
			if (thirdChance < 20.0f) thirdChance += UnityEngine.Random.Range(0.1f, 3.0f);
			if (fourthChance < 20.0f) fourthChance += UnityEngine.Random.Range(0.1f, 1.5f);
			if (fifthChance < 20.0f) fifthChance += UnityEngine.Random.Range(0.1f, 1.0f);
		}
/////////////RIGHT////////////////		
		if (UnityEngine.Time.timeSinceLevelLoad > lastEnemyCreatTimeRight + creatingEnemyDelayRight)
		{
			if (!firstRight) {
				firstRight = true;
				creatingEnemyDelayRight = startDelay;
			}
			
			lastEnemyCreatTimeRight = UnityEngine.Time.timeSinceLevelLoad;
			
			creatingEnemyDelayRight -= UnityEngine.Random.Range(0.001f, 0.1f);

			if (creatingEnemyDelayRight < 1.5f)
				creatingEnemyDelayRight = 1.5f;
			
			if (EnemyQueue.Count != 0)
			{
				GameObject enemy = EnemyQueue.Dequeue() as GameObject;
				
				enemiesGameCount++;
				
				enemy.GetComponent<EnemyScript>().Init(SelectNewEnemyType());
			}
			
			firstChance = 100.0f - secondChance - thirdChance - fourthChance - fifthChance;
			if (secondChance < 20.0f) secondChance += UnityEngine.Random.Range(0.1f, 5.0f);
			if (thirdChance < 20.0f) thirdChance += UnityEngine.Random.Range(0.1f, 3.0f);
			if (fourthChance < 20.0f) fourthChance += UnityEngine.Random.Range(0.1f, 1.5f);
			if (fifthChance < 20.0f) fifthChance += UnityEngine.Random.Range(0.1f, 1.0f);
		}		
	}
	
	void Control_Enemys()
	{
		if(Time.time > lastEnemyCheck + 1.1)
		{
			for (int k = 0; k < EnemyArray.Count; k++)
			{
				// Queued enemies sit at x = -1000, below Xmin, so the Contains check keeps them
				// from being counted as skipped again.
				if ((((GameObject)EnemyArray[k]).transform.position.x < Xmin  || ((GameObject)EnemyArray[k]).transform.position.x > Xmax) && EnemyQueue.Contains(EnemyArray[k]) == false)
				{
					pickUpEnemy((GameObject)EnemyArray[k]);
					GameManagerScript.Instance.skippedFruits++;
					
					AudioManagerScript.Instance.PlaySkipSound();
				}
			}
			
			lastEnemyCheck = Time.time;
		}
	}
	
	public void pickUpEnemy(GameObject _enemy)
	{
		_enemy.transform.position = new Vector3(-1000,-1000,-1000);
		EnemyQueue.Enqueue(_enemy);
		
		enemiesGameCount--;
	}
	
	/// <summary>
	/// Maps a roll in 0..100 onto consecutive bands whose widths are the five chances. With chances
	/// 80, 10, 5, 3 and 2, a roll of 85 falls in 80..90 and gives the second type. A roll exactly
	/// on a band edge keeps the first type.
	/// </summary>
	enemiesTypes SelectNewEnemyType() {
		enemiesTypes temp;

		float rand = UnityEngine.Random.Range(0.0f, 100.0f);
		temp = enemiesTypes.first;

		if (rand > 0 && rand < firstChance) {
			temp = enemiesTypes.first;
		} 
		if (rand > firstChance && rand < firstChance+secondChance) {
			temp = enemiesTypes.second;
		}
		if (rand > firstChance+secondChance && rand < firstChance+secondChance+thirdChance) {
			temp = enemiesTypes.third;
		}
		if (rand > firstChance+secondChance+thirdChance && rand < firstChance+secondChance+thirdChance+fourthChance) {
			temp = enemiesTypes.fourth;
		}
		if (rand > firstChance+secondChance+thirdChance+fourthChance && rand < firstChance+secondChance+thirdChance+fourthChance+fifthChance) {
			temp = enemiesTypes.fifth;
		}

		return temp;

	}
	
	public int GetEnemiesCount() {
		return enemiesGameCount;
	}
	
}
