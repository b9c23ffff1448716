/*
 * Moves and fades one enemy. EnemyManagerScript calls Init to choose the enemy's texture, size,
 * speed, score, side and path, and Init then places and shows it. Update moves the enemy each
 * frame, but only while its renderer is on. Injure hides the enemy and hands it back through
 * pickUpEnemy. normScale is static, so all enemies scale from one base size recorded in Start.
 */
using UnityEngine;
public class EnemyScript : MonoBehaviour
{
	public static int typeToLeft = 0;
	public static int typeToRight = 1;
	public int directionType;
	public int moveType = 0;
	public float CurveSpeed = 5.0f;
	public EnemyManagerScript.enemiesTypes type;
	public int velocity;
	private Quaternion AnimQuat;
	float waveTime = 0f;
	float ampitude = 2.5f;
	float startY;
	float startX;
	float appearDist = 2f;
	public int scoreCost;
	Color currentColor;
	float lerpProcess;
	public static Vector3 normScale;
	
	void Start () 
	{
		renderer.enabled = false;
		normScale = transform.localScale;
	}
	
	void Update () 
	{
		if (renderer.enabled == true)
		{
			this.transform.LookAt(Camera.main.transform.position);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x + 90f, transform.eulerAngles.y, transform.eulerAngles.z);
			
			var directionToCurve = Vector3.right;
			if(moveType == 1)
			{
				waveTime += Time.deltaTime;
				directionToCurve.y = ampitude * Mathf.Sin(waveTime);
			}
			// Translate works in local space, and the sign of velocity picks the direction. Y is
			// then forced to startY plus the sine offset, which stays 0 for straight movers.
			// Example: amplitude 2 at waveTime pi/2 puts the enemy 2 units above startY.
			transform.Translate(new Vector3(directionToCurve.x*velocity*Time.deltaTime,0,0));
			transform.position = new Vector3(transform.position.x, startY + directionToCurve.y, transform.position.z);
			
			if(lerpProcess < 1.0f)
			{
				// Opacity follows horizontal distance from the spawn point. With appearDist 2, one
				// unit travelled gives alpha 0.5. Once lerpProcess reaches 1 the colour is left
				// alone.
				lerpProcess = Mathf.Abs(this.transform.position.x - startX)/appearDist;
				currentColor = Color.Lerp(new Color(1,1,1,0), new Color(1,1,1,1), lerpProcess);
				gameObject.renderer.material.color = currentColor;
			}
		}
	}
	public void Injure ()
	{
		renderer.enabled = false;

		EnemyManagerScript.Instance.pickUpEnemy (gameObject);
	}
	
	public void Init(EnemyManagerScript.enemiesTypes _type)
	{
		lerpProcess = 0.0f;
		// scoreCost equals the type's speed, from 1 to 5. A value that matches none of the five
		// types keeps the previous type, speed and score.
		if (_type == EnemyManagerScript.enemiesTypes.first)
		{
			type = _type;
			
			renderer.material.mainTexture = EnemyManagerScript.Instance.firstEnemyTexture;
			transform.localScale = normScale * 2;
			velocity = 1;
			scoreCost = 1;
		}
		if (_type == EnemyManagerScript.enemiesTypes.second)
		{
			type = _type;
			
			renderer.material.mainTexture = EnemyManagerScript.Instance.secondEnemyTexture;
			transform.localScale = new Vector3(normScale.x*1.4f,normScale.y*1.8f,normScale.z*1.4f);
			velocity = 2;
			scoreCost = 2;
		}
		if (_type == EnemyManagerScript.enemiesTypes.third)
		{
			type = _type;
			
			renderer.material.mainTexture = EnemyManagerScript.Instance.thirdEnemyTexture;
			transform.localScale = normScale;
			
			velocity = 3;
			scoreCost = 3;
		}
		if (_type == EnemyManagerScript.enemiesTypes.fourth)
		{
			type = _type;
			
			renderer.material.mainTexture = EnemyManagerScript.Instance.fourthEnemyTexture;
			transform.localScale = normScale * 0.9f;
			
			velocity = 4;
			scoreCost = 4;
		}
		if (_type == EnemyManagerScript.enemiesTypes.fifth)
		{
			type = _type;
			
			renderer.material.mainTexture = EnemyManagerScript.Instance.fifthEnemyTexture;
			transform.localScale = normScale * 0.8f;
			
			velocity = 5;	
			scoreCost = 5;		
		}
		bool cycleFlag = true;
		while(cycleFlag)
		{
			// Integer Range(0,2) yields 0 or 1. cycleFlag is cleared at the end of the body, so
			// the body runs once.
			directionType = Random.Range(0,2);
			moveType 	  = Random.Range(0,2);
			if (moveType == 0)
			{
				if (directionType == typeToLeft)
				{
					transform.position = new Vector3(EnemyManagerScript.Xmax, Random.Range(EnemyManagerScript.Ymin,EnemyManagerScript.Ymax), EnemyManagerScript.Z);
					velocity = -velocity;
				}
				if (directionType == typeToRight)
				{
					transform.position = new Vector3(EnemyManagerScript.Xmin, Random.Range(EnemyManagerScript.Ymin,EnemyManagerScript.Ymax), EnemyManagerScript.Z);
					velocity = velocity;
				}	
			}
			if (moveType == 1)
			{
				// Amplitude stays below half the vertical room left after taking off the collider
				// height. Start Y is kept one amplitude away from each bound, so the wave peaks
				// stay inside. Example: Ymin -5, Ymax 5 and height 2 give an amplitude under 4 and
				// a start Y between -5+a and 5-a.
				ampitude = Random.Range(0,((EnemyManagerScript.Ymax - collider.bounds.size.y/2) - (EnemyManagerScript.Ymin+collider.bounds.size.y/2))/2);
				if (directionType == typeToLeft)
				{
					transform.position = new Vector3(EnemyManagerScript.Xmax, Random.Range(EnemyManagerScript.Ymin+ampitude,EnemyManagerScript.Ymax-ampitude), EnemyManagerScript.Z);
					velocity = -velocity;
				}
				if (directionType == typeToRight)
				{
					transform.position = new Vector3(EnemyManagerScript.Xmin, Random.Range(EnemyManagerScript.Ymin+ampitude,EnemyManagerScript.Ymax-ampitude), EnemyManagerScript.Z);
					velocity = velocity;
				}	
			}
			// These values are the baseline for Update's wave and fade. waveTime is not reset, so
			// a reused enemy resumes its old phase.
			startY = transform.position.y;
			startX = transform.position.x;
			cycleFlag = false;
			EnemyManagerScript.Instance.enemyLastYPosition = startY;
			renderer.enabled = true;
		}
	}
}
