/*
 * Drives the first-person view and shooting. Each frame Update turns the camera from mouse or
 * touch during gameplay, handles fire input and spread decay, and runs a three-state machine
 * (idle, recoil, turn) that moves the weapon model and the gunRotator helper back toward the view.
 * Fire casts a sphere and a ray from the screen centre; sphere hits tagged Enemy count toward a
 * combo and go through HitCheck, which adds score, tints and emits hit particles and injures the
 * enemy. OnGUI draws a crosshair whose four bars move outward with the weapon's spread. The shot
 * and hit counters and the aim multiplier are public statics.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	public enum RotationAxes
	{
		MouseXAndY,
		MouseX,
		MouseY
	}

	#region Const
	/// <summary>
	/// Values of rotatingState, chosen in Update.
	/// </summary>
	private const int idle_rotating = 0;
	private const int recoil_rotating = 1;
	private const int turn_rotating = 2;
	#endregion

	#region Methods
	public void SetUpWeapon()
	{
		// The model's world position is read before reparenting and then reused as a local offset
		// under the weapon holder.
		Vector3 position = GameItemFactory.GetInstance().SelectedWeapon.model.transform.position;
		
		GameItemFactory.GetInstance().SelectedWeapon.model.transform.parent = weapon.transform;
		GameItemFactory.GetInstance().SelectedWeapon.model.transform.localPosition = position;
		
		// Control_Weapon and OnGUI read myWeapon every frame, so this must run in Start before
		// them.
		myWeapon = GameItemFactory.GetInstance().SelectedWeapon;
	}
	
	public static void Set_Sensitivity ()
	{
		// Float division keeps fractions: Sensitivity -100 gives 0.1, 0 gives 1.1, 100 gives 2.1.
		// Being static, the value changes only when this is called again.
		aimSensitivity = 1.1f + OptionsManagerScript.Instance.Sensitivity / 100.0f;
	}
	#endregion
	
	
	#region System methods
	
	private void Start()
	{
		rotatingState = idle_rotating;
		
		interfaceScript = new GameUIScript(this);
		
		shotsCount = 0;
		hitCount = 0;
		
		tex = new Texture2D(1, 1);
		lineStyle = new GUIStyle();
		
		lineStyle.normal.background = tex;
		
		bonusUpManager = new BonusUpManager();
		decalManager = new DecalManager();
		
		HitParticles = GameObject.Find("HitParticles");
		// Emitters are switched off so the particles appear only on the explicit Emit calls in
		// HitCheck and Fire.
		foreach (Transform particle in HitParticles.transform)
		{
			particle.gameObject.GetComponent<ParticleEmitter>().emit = false;
		}
		
		DustParticles = GameObject.Find("DustParticles");
		DustParticles.gameObject.GetComponent<ParticleEmitter>().emit = false;
		
		SetUpWeapon();
		
		GameObject fireParticlesGameObj = GameObject.Find("FireParticles");
		fireParticles = fireParticlesGameObj.GetComponent<ParticleSystem>();
		
		Set_Sensitivity();
	}
	
	private void Update()
	{
		
		// Looking is limited to gameplay; Control_Weapon runs in every state and Fire itself
		// rejects shots outside gameplay.
		if(GameManagerScript.state == GameManagerScript.GAMEPROCESS_STATE)
		{
			Control_Look();
		}
		
		Control_Weapon();
		
		switch (rotatingState)
		{
		case idle_rotating:
			ControlIdleAnimation();
			// A weapon more than 1.5 degrees off the view switches to the turn state, which pulls
			// gunRotator back to the view.
			if(Quaternion.Angle(weapon.transform.rotation,this.transform.rotation) > 1.5f)
			{
				rotatingState = turn_rotating;
			}
			break;
			
		case recoil_rotating:
			// Recoil and turn run together; ControlRotateAnimation can set idle before the recoil
			// return has finished.
			ControlRecoilAnimation();
			ControlRotateAnimation();
			break;
			
		case turn_rotating:
			ControlRotateAnimation();
			break;
		}
	}

	#endregion

	#region Input methods
	private void Control_Weapon()
	{
		// Desktop shots are ignored while the pointer is over a UI rectangle. Automatic weapons
		// fire while Fire1 is held and others once per left-button press; Fire's shotDelay check
		// limits the rate either way.
		if (PlatformManager.Instance.isDesktop()
		    && !interfaceScript.IfInteractWithUIRect(Input.mousePosition))
		{
			
			if(myWeapon.isAutomatic)
			{
				if (Input.GetButton (
					"Fire1"
				))
				{
					Fire();
				}
			}
			else
			{
				if(Input.GetMouseButtonDown(0))
				{
					Fire();
				}
			}
		}
		
		if(PlatformManager.Instance.isMobile())
		{
			interfaceScript.MobileFire();
		}
		
		// Spread shrinks by decreasePerSecond each second, then is held within the weapon's
		// bounds; e.g. spread 5, rate 20, frame 0.05 s gives 4 before clamping.
		myWeapon.spread -= myWeapon.decreasePerSecond * Time.deltaTime;
		
		myWeapon.spread = Mathf.Clamp (myWeapon.spread,myWeapon.minSpread,myWeapon.maxSpread);
	}
	
	private void Control_Look()
	{  
		if (PlatformManager.Instance.isDesktop())
		{
			// In the single-axis modes the other angle is read back from the transform instead of
			// from input.
			if (axes == RotationAxes.MouseXAndY)
			{   
				rotationX = rotationX + Input.GetAxis("Mouse X") * mouseSensitivity * PlayerScript.aimSensitivity;
				rotationY = rotationY + Input.GetAxis("Mouse Y") * mouseSensitivity * PlayerScript.aimSensitivity;
				
			}
			else if(axes == RotationAxes.MouseX)
			{
				rotationX = rotationX + Input.GetAxis("Mouse X") * mouseSensitivity * PlayerScript.aimSensitivity;
				rotationY = transform.localEulerAngles.x;
			}else
			{
				rotationY = rotationY + Input.GetAxis("Mouse Y") * mouseSensitivity * PlayerScript.aimSensitivity;
				rotationX = transform.localEulerAngles.y;
			}
		}
		
		if(PlatformManager.Instance.isMobile())
		{
			// Up to two fingers are tracked by id, slots are filled on Began and freed with -1 on
			// Ended or Canceled; a third finger is ignored.
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
				{
					if(touchID1 == -1)
					{
						touchID1 = touch.fingerId;
					}
					else if(touchID2 == -1)
					{
						touchID2 = touch.fingerId;
					}
				}
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					if(touch.fingerId == touchID1)
						touchID1 = -1;
					else if(touch.fingerId == touchID2)
						touchID2 = -1;
				}
				
			}
			
			// Either tracked finger turns the view by its delta times 10, touchSensitivity and
			// aimSensitivity; a 5-pixel move gives 5 * 10 * 0.02 * 1.1 = 1.1 degrees.
			foreach (Touch touch in Input.touches) 
			{
				if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
				{
					if(touch.fingerId == touchID1)
					{
						rotationX = rotationX + touch.deltaPosition.x * 10 * touchSensitivity * PlayerScript.aimSensitivity;
						rotationY = rotationY + touch.deltaPosition.y * 10 * touchSensitivity * PlayerScript.aimSensitivity; 
					}
					else if (touch.fingerId == touchID2)
					{
						rotationX = rotationX + touch.deltaPosition.x * 10 * touchSensitivity* PlayerScript.aimSensitivity;
						rotationY = rotationY + touch.deltaPosition.y * 10 * touchSensitivity * PlayerScript.aimSensitivity; 
					}
				}
			}
		}
		
		// rotationX is yaw within ±85 and rotationY pitch within ±55; pitch is negated because a
		// positive X euler angle tilts the view down.
		rotationX = Mathf.Clamp(rotationX, minXRot, maxXRot);
		rotationY = Mathf.Clamp(rotationY, minYRot, maxYRot);
		transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
	}
	
	public void Fire()
	{ 
		if (GameManagerScript.state == GameManagerScript.GAMEPROCESS_STATE)
		{
			// A shot needs strictly more than shotDelay since the last one; lastShotTime starts at
			// 0, so the first shot needs Time.time above shotDelay.
			if (lastShotTime + myWeapon.shotDelay < Time.time)
			{   
				rotatingState = recoil_rotating;
				
				// gunRotator snaps to the weapon's current rotation so the recoil kick and return
				// are measured from there.
				gunRotator.transform.rotation = weapon.transform.rotation;
				
				AudioManagerScript.Instance.PlayCustomSound(myWeapon.shotSound);
				
				shotsCount += 1;
				fireParticles.Play();
				
				// Each shot widens the crosshair by 10 units and adds 0.1 seconds of recoil time.
				myWeapon.spread += 10.0f;
				recoil += 0.1f;
				lastShotTime = Time.time;
				
				Ray rayRec = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, 
				                                                      Screen.height / 2,
				                                                      0));
				// Casts a sphere of hittingRadius up to 500 units through the screen centre; Unity
				// returns these hits in no set order.
				RaycastHit[] sphereHits = Physics.SphereCastAll(rayRec, myWeapon.hittingRadius, 500);
				
				currentShotHits = 0;
				comboMode = false;
				
				foreach (RaycastHit sphereHit in sphereHits)
				{
					if (sphereHit.collider.tag == "Enemy")
					{
						currentShotHits += 1;
					}
				}
				
				// Two or more enemies in one shot make a combo; the label always reads 2x, and
				// HitCheck doubles each hit enemy's score.
				if (currentShotHits > 1)
				{
					bonusUpManager.ShowBonusUpText((sphereHits[0].point + Vector3.back * 4), "Combo! " + 2 + "x");
					comboMode = true;
				}
				
				// Every sphere hit goes through HitCheck, which ignores colliders not tagged
				// Enemy.
				foreach (RaycastHit sphereHit in sphereHits)
				{
					HitCheck(sphereHit);
				}
				
				//raycast стены
				RaycastHit hit;
				// A separate ray finds the first collider on the centre line; dust appears only
				// when the sphere hit no enemy.
				if(Physics.Raycast(rayRec, out hit, 500))
				{
					if ((hit.collider.tag == "DecalOn"))
					{
						decalManager.ShowDecal((hit.point + Vector3.up / 25), hit.normal, hit.collider);
						
						if (currentShotHits == 0)
						{
							DustParticles.transform.position = hit.point;
							
							DustParticles.transform.up = hit.normal;
							DustParticles.gameObject.GetComponent<ParticleEmitter>().Emit();
						}
					}
				}
			}
		}
	}
	
	private void OnGUI()
	{
		GUI.matrix = Utils.GetInstance().guiMatrix;
		
		if (GameManagerScript.state == GameManagerScript.GAMEPROCESS_STATE)
		{
			// A point in the space set by the GUI matrix; with spread 10 the top bar spans y 140
			// to 150 and the right bar x 250 to 260.
			Vector2 center = new Vector2(240, 160);
			
			//марк посреди экрана
			GUI.DrawTexture(new Rect(center.x, center.y, 1, 1), tex);
			
			//рисуем прицел
			GUI.Box(new Rect(center.x-width/2, center.y-(height+myWeapon.spread), width, height), "", lineStyle);
			GUI.Box(new Rect(center.x-width/2, center.y+myWeapon.spread, width, height), "", lineStyle);
			GUI.Box(new Rect(center.x+myWeapon.spread, center.y-width/2, height, width), "", lineStyle);
			GUI.Box(new Rect(center.x-(height+myWeapon.spread), center.y-width/2, height, width), "", lineStyle);
			
			interfaceScript.DrawInterface();
		}
	}
	
	public void HitCheck (RaycastHit hit)
	{
		if ((hit.collider.tag == "Enemy"))
		{
			hitCount += 1;
			
			decalManager.ShowDecal((hit.point + Vector3.up / 20),hit.normal,hit.collider);
			
			EnemyScript touched = (EnemyScript) hit.collider.gameObject.GetComponent(typeof(EnemyScript));
			
			string textBonusUp = string.Empty;
			
			if(comboMode)
			{
				// Doubles the scoreCost field on the enemy object itself, so the doubled value
				// stays with that enemy.
				touched.scoreCost *= 2;
				AudioManagerScript.Instance.PlayComboSound();
			}
			
			//по типу врага назначается очки за него
			if (touched.type == EnemyManagerScript.enemiesTypes.first) 
			{
				textBonusUp = "+" + touched.scoreCost.ToString();
				
				GameManagerScript.Score += touched.scoreCost;
				
				AudioManagerScript.Instance.PlayFruitHit();
				
				foreach (Transform particle in HitParticles.transform)
				{
					particle.renderer.material.SetColor("_TintColor", Utils.Instance.ConvertColorFrom255(191, 240, 182, 77));
					particle.gameObject.GetComponent<ParticleEmitter>().minSize = 1.3f;
				}
			}
			//по типу композиции врага назначается exposion частицы
			if (touched.type == EnemyManagerScript.enemiesTypes.second)
			{
				textBonusUp = "+" + touched.scoreCost.ToString();
				
				GameManagerScript.Score += touched.scoreCost;
				foreach (Transform particle in HitParticles.transform)
				{
					particle.renderer.material.SetColor("_TintColor", Utils.Instance.ConvertColorFrom255(165, 118, 9, 77));
					particle.gameObject.GetComponent<ParticleEmitter>().minSize = 1f;
				}
			}
			if (touched.type == EnemyManagerScript.enemiesTypes.third)
			{
				textBonusUp = "+" + touched.scoreCost.ToString();
				
				GameManagerScript.Score += touched.scoreCost;
				foreach (Transform particle in HitParticles.transform)
				{
					particle.renderer.material.SetColor("_TintColor", Utils.Instance.ConvertColorFrom255(191, 240, 182, 77));
					particle.gameObject.GetComponent<ParticleEmitter>().minSize = 1f;
				}
			}
			if (touched.type == EnemyManagerScript.enemiesTypes.fourth)
			{
				textBonusUp = "+" + touched.scoreCost.ToString();
				
				GameManagerScript.Score += touched.scoreCost;
				foreach (Transform particle in HitParticles.transform)
				{
					particle.renderer.material.SetColor("_TintColor", Utils.Instance.ConvertColorFrom255(251, 231, 9, 77));
					particle.gameObject.GetComponent<ParticleEmitter>().minSize = 1f;
				}
			}
			if (touched.type == EnemyManagerScript.enemiesTypes.fifth)
			{
				textBonusUp = "+" + touched.scoreCost.ToString();
				
				GameManagerScript.Score += touched.scoreCost;
				foreach (Transform particle in HitParticles.transform)
				{
					particle.renderer.material.SetColor("_TintColor", Utils.Instance.ConvertColorFrom255(255, 0, 0, 77));
					particle.gameObject.GetComponent<ParticleEmitter>().minSize = 1f;
				}
			}
			
			
			// Particles are placed one unit toward -z from the collider's bounds centre.
			HitParticles.transform.position = hit.collider.bounds.center + new Vector3(0, 0, -1);
			foreach (Transform particle in HitParticles.transform)
			{
				particle.gameObject.GetComponent<ParticleEmitter>().Emit();
			}
			
			bonusUpManager.ShowBonusUpText((hit.collider.bounds.center + Vector3.back), textBonusUp);
			
			touched.Injure();
		}
	}

	public void ControlIdleAnimation()
	{
		// Every 2 seconds the sway direction flips; each frame the weapon slerps toward a target
		// 0.6 degrees above or below its own pitch at rate deltaTime, so it creeps slowly.
		if(Time.time > 2.0f + lastIdleAnimationCheck)
		{
			lastIdleAnimationCheck = Time.time;
			if(IdleAnimationForward)
			{
				IdleAnimationForward = false;
			}
			else
			{
				IdleAnimationForward = true;
			}
		}
		
		if(IdleAnimationForward)
		{
			idleAnim = Quaternion.Euler(weapon.transform.rotation.eulerAngles.x +0.6f, weapon.transform.rotation.eulerAngles.y,weapon.transform.rotation.eulerAngles.z);
		}
		else
		{
			idleAnim = Quaternion.Euler(weapon.transform.rotation.eulerAngles.x -0.6f, weapon.transform.rotation.eulerAngles.y,weapon.transform.rotation.eulerAngles.z);
		}
		
		weapon.transform.rotation = Quaternion.Slerp(weapon.transform.rotation,idleAnim,Time.deltaTime * 1);
	}

	private void ControlRecoilAnimation()
	{
		// recoil counts down in seconds; while above zero the weapon slerps toward gunRotator's
		// pitch plus maxRecoil_x, i.e. 8 degrees the other way.
		if(recoil > 0)
		{
			maxRecoil = Quaternion.Euler(gunRotator.transform.rotation.eulerAngles.x + maxRecoil_x, 
			                             gunRotator.transform.rotation.eulerAngles.y,
			                             gunRotator.transform.rotation.eulerAngles.z);
			weapon.transform.rotation = Quaternion.Slerp(weapon.transform.rotation, maxRecoil, Time.deltaTime * recoilSpeed);
			recoil -= Time.deltaTime;
		}
		else
		{
			minRecoil = Quaternion.Euler(gunRotator.transform.rotation.eulerAngles.x,
			                             gunRotator.transform.rotation.eulerAngles.y,
			                             gunRotator.transform.rotation.eulerAngles.z);
			recoil = 0;
			
			// The return uses half the kick speed and goes idle once within 0.0001 degrees of
			// gunRotator.
			weapon.transform.rotation = Quaternion.Slerp(weapon.transform.rotation, minRecoil, Time.deltaTime * recoilSpeed / 2);
			
			if(Quaternion.Angle(weapon.transform.rotation, minRecoil) < 0.0001f)
			{
				rotatingState = idle_rotating;
			}
		}
	}
	
	private void ControlRotateAnimation()
	{
		// gunRotator's angles are held within 1.5 degrees of the view, then lerped toward it at 4
		// times deltaTime.
		float newYRot = Utils.ClampAngle(gunRotator.transform.rotation.eulerAngles.y,
		                                 this.transform.rotation.eulerAngles.y - 1.5f,
		                                 this.transform.rotation.eulerAngles.y + 1.5f);
		float newXRot = Utils.ClampAngle(gunRotator.transform.rotation.eulerAngles.x,
		                                 this.transform.rotation.eulerAngles.x - 1.5f,
		                                 this.transform.rotation.eulerAngles.x + 1.5f);
		
		
		gunRotator.transform.localEulerAngles = new Vector3(
			newXRot,
			newYRot,
			0);
		
		gunRotator.transform.localRotation = Quaternion.Lerp(gunRotator.transform.rotation, this.transform.rotation, Time.deltaTime * 4);
		
		//if X, Y in norm - Idle
		if (Quaternion.Angle(gunRotator.transform.rotation, this.transform.rotation) < 0.01f)
		{
			rotatingState = idle_rotating;
		}
	}
	#endregion
	
	#region Variables
	//обьект для анимации откотакет пушки
	public GameObject gunRotator;

	public GameObject weapon;

	private Weapon myWeapon;

	private Texture2D tex;
	private GUIStyle lineStyle;

	/// <summary>
	/// Crosshair bar thickness and length in GUI-matrix units.
	/// </summary>
	float width = 1;
	float height = 10;

	public static int shotsCount; 
	public static int hitCount;
	public static float aimSensitivity;
	
	#region Recoil && Idle animation
	public int rotatingState;

	private float recoil = 0; 
	float maxRecoil_x = -8;
	private Quaternion maxRecoil;
	private Quaternion minRecoil;
	
	float recoilSpeed = 10;
	
	#endregion
	
	
	public RotationAxes axes = RotationAxes.MouseXAndY;

	public float mouseSensitivity = 15f;
	public float touchSensitivity = 0.02f;

	/// <summary>
	/// Finger ids owning the two touch slots; -1 marks a free slot.
	/// </summary>
	private int touchID1 = -1; 
	private int touchID2 = -1;

	float minYRot = -55f; 
	float maxYRot = 55f;

	float maxXRot = 85.0f;
	float minXRot = -85F;

	private float rotationY = 0;
	private float rotationX = 0;
	
	private bool FireFlag = false;
	
	private float lastShotTime;
	
	private GameObject HitParticles;
	private GameObject DustParticles;
	
	private ParticleSystem fireParticles;
	
	private bool aimingMode;

	private BonusUpManager bonusUpManager;
	
	private DecalManager decalManager;
	private GameUIScript interfaceScript;
	
	//Idle animation
	private float lastIdleAnimationCheck;
	private bool IdleAnimationForward;
	
	private Quaternion idleAnim;
	
	/// <summary>
	/// Enemy-tagged sphere hits in the current shot; also decides whether Fire shows dust.
	/// </summary>
	private float currentShotHits;
	private bool comboMode;
	#endregion
}
