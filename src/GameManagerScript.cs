/*
 * Runs one level as a state machine on the static state field. Update ends play one second of
 * level time after the third skipped fruit and then calls Win, which saves the score, computes
 * accuracy and shows the results. OnGUI draws the score, results, failure or pause panel for the
 * current state. Pausing goes through SetPauseOn, then DisappearPause, whose fade-out callback
 * SetPauseOff resumes play. The shop and options managers receive CloseShop and CloseOptions,
 * which restore the state each was opened from.
 */
using UnityEngine;

public class GameManagerScript : SingletonMonoBehaviour<GameManagerScript>
{
	public const int GAMEPROCESS_STATE = 0;
	public const int WIN_STATE = 1;
	public const int FAIL_STATE = 2;
	public const int PAUSE_STATE = 3;
	public const int SHOP_STATE = 4;
	public const int SETTINGS_STATE = 5;
	
	public static int state;
	
	public static float maxRoadLeftX;
	public static float minRoadLeftX;
	
	public GUIStyle ButtonStyle;
	
	public static int Score;

	public static bool isToFBIntegrated = true;
	public static bool isToVKIntegrated = true;
	public static bool isToTWIntegrated = true;

	int lastRecordScore;
	bool newRecord;
	int accuracyOfFire;
	GUIMessageShowerScript guiMessageShowerScript;
	
	public int level = 1;
	int guiDepth;

	public Texture2D restart;
	public Texture2D star;
	
	bool levelIsEnded = false;
	float TimeOfLevelEnd = 0;
	public float skippedFruits = 0;
	NumberIncreaseAnimation shotsTextAnim = new NumberIncreaseAnimation ();
	NumberIncreaseAnimation hitsTextAnim = new NumberIncreaseAnimation ();
	NumberIncreaseAnimation moneyTextAnim = new NumberIncreaseAnimation ();
	NumberIncreaseAnimation accuracyTextAnim = new NumberIncreaseAnimation ();
	GUIAlphaAnimator alphaAnimator = new GUIAlphaAnimator();
	public static float gameplaySensitivity;
	ShopManagerScript ShopManager;
	
	private void Awake() 
	{
		// The scene must contain a GameObject named Miscellaneous that carries
		// GUIMessageShowerScript, or this lookup throws.
		GameObject miscellaneous = GameObject.Find ("Miscellaneous");
		guiMessageShowerScript = (GUIMessageShowerScript) miscellaneous.GetComponent (typeof(GUIMessageShowerScript));
		ShopManager = ShopManagerScript.Instance;
		GameItemFactory.GetInstance().ApplyItems(ShopManager.items);
	}
	
	void Start () 
	{
		QualitySettings.SetQualityLevel(0);
		Time.timeScale = 1.0f;
		state = GAMEPROCESS_STATE;
		
		skippedFruits = 0f;
		
		levelIsEnded = false;
		TimeOfLevelEnd = 0;
		
		level = PlayerPrefs.GetInt("Progress",1);
		Score = 0;
		accuracyOfFire = 0;
		guiDepth = -2;

		lastRecordScore = PlayerPrefs.GetInt("LastRecord",0);
		
		if (level == 1)
		{
			guiMessageShowerScript.ShowMessage("Do not skip fruits!");
		}
		else 
		{
			guiMessageShowerScript.ShowMessage("Be ready!");
		}
		Screen.showCursor = false;
	}

	public void Win()
	{
		// Update already saved LastRecord when the score first passed it. Saving again here stores
		// the final score, which may have grown since then.
		if(newRecord == true)
		{
			PlayerPrefs.SetInt("LastRecord", Score);
		}
		ShopManager.SaveScore(Score);
		
		shotsTextAnim.SetNumber(PlayerScript.shotsCount, 1.5f);
		hitsTextAnim.SetNumber(PlayerScript.hitCount, 1.5f);
		
		if(PlayerScript.shotsCount == 0)
		{
			accuracyOfFire = 0;
		}
		else
		{
			// This is an integer percentage, truncated, so 7 hits from 9 shots gives 77. Zero
			// shots is handled above, which avoids dividing by zero.
			accuracyOfFire = (int)(100f*((float)PlayerScript.hitCount/(float)PlayerScript.shotsCount));
		}
		
		accuracyTextAnim.SetNumber(accuracyOfFire, 2.0f);
		moneyTextAnim.SetNumber(Score, 1.5f);
		
		state = WIN_STATE;

		alphaAnimator.Appear();
		AudioManagerScript.Instance.PlayGameOverSound();
		Screen.showCursor = true;
	}
	
	public void Fail()
	{
		state = FAIL_STATE;
	}
	
	private void Update() 
	{
		if(state == GAMEPROCESS_STATE)
		{
			if(!levelIsEnded)
			{
				// More than two skips means the third skip ends play. Its level time is noted so
				// that Win can follow one second later.
				if (skippedFruits > 2)
				{
					levelIsEnded = true;
					TimeOfLevelEnd = Time.timeSinceLevelLoad;
				}
			}
			else
			{
				// Win moves state off GAMEPROCESS_STATE, so this branch stops and Win runs once.
				if(Time.timeSinceLevelLoad > (TimeOfLevelEnd + 1))
				{
					Win();
				}
			}
			// This fires once per level, when Score first passes the stored record. The message is
			// skipped when the earlier record was 0.
			if (Score > lastRecordScore && newRecord == false)
			{
				PlayerPrefs.SetInt("LastRecord", Score);
				newRecord = true;
				if (lastRecordScore != 0)
				{
					guiMessageShowerScript.ShowMessage("New Record!");
				}
			}

		}
	}
	
	public void SetPauseOn()
	{
		ClosingGUIPlane.Instance.Open();
		// A timeScale of 0 freezes gameplay. The pause panel's fade still runs because
		// GUIAlphaAnimator counts real time.
		Time.timeScale = 0.0f;

		Screen.showCursor = true;
		alphaAnimator.Appear();
		state  = PAUSE_STATE;
	}
	
	public void DisappearPause()
	{				
		// State stays PAUSE_STATE until the fade-out ends, so the pause panel keeps drawing while
		// it fades. SetPauseOff then restores time and play.
		alphaAnimator.Disappear(SetPauseOff);
		ClosingGUIPlane.Instance.Disappear();
	}
	
	public void SetPauseOff()
	{
		Time.timeScale = 1.0f;
		
		Screen.showCursor = false;
		state  = GAMEPROCESS_STATE;
	}

	void OnGUI()
	{
		// Every rectangle drawn below is transformed by this matrix.
		GUI.matrix = Utils.GetInstance().guiMatrix;

		// This must come before any drawing, because it sets GUI.color for the whole panel while a
		// fade runs.
		alphaAnimator.AnimateAlpha();
		
		GUI.depth = guiDepth;
		
		switch (state)
		{
		case GAMEPROCESS_STATE:
			// standartText is a shared style, so the left alignment used for the score labels is
			// switched back to centre after them.
			GUIFactoryScript.Instance.standartText.alignment = TextAnchor.MiddleLeft;
			if (lastRecordScore > 0)
			{
				GUI.Label(new Rect(355f,10f,120f,20f), "Last Record: " +  System.Convert.ToString(lastRecordScore), GUIFactoryScript.Instance.standartText);
				GUI.Label(new Rect(365,30f,50f,20f), "Score: ", GUIFactoryScript.Instance.standartText);
				GUI.Label(new Rect(455f,30f,20f,20f), ""+ System.Convert.ToString(Score), GUIFactoryScript.Instance.standartText);
			}
			else
			{
				GUI.Label(new Rect(360f,10f,50f,20f), "Score : ", GUIFactoryScript.Instance.standartText);
				GUI.Label(new Rect(450f,10f,20f,20f), ""+ System.Convert.ToString(Score), GUIFactoryScript.Instance.standartText);
			}
			GUIFactoryScript.Instance.standartText.alignment = TextAnchor.MiddleCenter;
			guiMessageShowerScript.GUIShowMessages();
			break;
		case WIN_STATE:
			GUI.Box(new Rect(0,0,Utils.ScreenWidth,Utils.ScreenHeight), "");
			// Each share button opens a page, passing the score and accuracy as query parameters.
			if (isToFBIntegrated == true)
			{
				if(GUI.Button(new Rect(395,80,35,35), "", GUIFactoryScript.Instance.fbButton))
				{
					Application.OpenURL("http://share.game.example/fbshare.html?score=" + Score.ToString() +"&acc=" + accuracyOfFire.ToString());
				}
			}
			if (isToVKIntegrated == true)
			{
				if(GUI.Button(new Rect(47,120,35,35), "", GUIFactoryScript.Instance.vkButton))
				{	
					Application.OpenURL("http://share.game.example/vkshare.html?score=" + Score.ToString() +"&acc=" + accuracyOfFire.ToString());
				}
			}
			if (isToTWIntegrated == true)
			{
				if(GUI.Button(new Rect(395,150,35,35), "", GUIFactoryScript.Instance.twButton))
				{
					Application.OpenURL("http://share.game.example/twshare.html?score=" + Score.ToString() +"&acc=" + accuracyOfFire.ToString());
				}
			}
			GUI.BeginGroup(new Rect(80f,35f,320f,245f),"", GUIFactoryScript.Instance.dialogFrame);
			// This is set every frame while the results show, which keeps gameplay stopped behind
			// the panel.
			Time.timeScale = 0f;
			
			GUI.Label(new Rect(115f,5f,100f,40f), "Game over", GUIFactoryScript.Instance.standartText);
			
			GUIFactoryScript.Instance.standartText.fontSize = 15;
			GUIFactoryScript.Instance.standartText.alignment = TextAnchor.MiddleRight;
			GUI.Label(new Rect(30f,40f,40f,20f), "Shots :", GUIFactoryScript.Instance.standartText);
			GUI.Label(new Rect(30f,60f,40f,20f), "Hits :", GUIFactoryScript.Instance.standartText);
			GUI.Label(new Rect(30f,80f,40f,20f), "Money :", GUIFactoryScript.Instance.standartText);
			GUIFactoryScript.Instance.standartText.fontStyle = FontStyle.Bold;
			GUI.Label(new Rect(265f,40f,40f,20f), ""+ System.Convert.ToString(shotsTextAnim.getNumberInt()), GUIFactoryScript.Instance.standartText);
			GUI.Label(new Rect(265f,60f,40f,20f), ""+ System.Convert.ToString(hitsTextAnim.getNumberInt()), GUIFactoryScript.Instance.standartText);
			GUI.Label(new Rect(255f,80f,40f,20f), "+$" + System.Convert.ToString(moneyTextAnim.getNumberInt()), GUIFactoryScript.Instance.standartText);
			GUIFactoryScript.Instance.standartText.fontStyle = FontStyle.Normal;
			
			GUI.Label(new Rect(80f,100f,140f,20f), "Your accuracy of fire " + System.Convert.ToString(accuracyTextAnim.getNumberInt()) + "%", GUIFactoryScript.Instance.standartText);
			
			// Each star stays grey (0.3) unless the hit ratio exceeds 30, 60 and 90 percent in
			// turn. For example, 70 percent lights the first two stars.
			GUI.color = new Color(0.3f, 0.3f, 0.3f);
			if (((float)PlayerScript.hitCount/(float)PlayerScript.shotsCount)*100f>30f)
			{
				GUI.color = Color.white;
			}
			GUI.DrawTexture(new Rect(85f,125f,40,40),star);
			
			GUI.color = new Color(0.3f, 0.3f, 0.3f);
			if (((float)PlayerScript.hitCount/(float)PlayerScript.shotsCount)*100f>60f)
			{
				GUI.color = Color.white;
			}
			GUI.DrawTexture(new Rect(145f,125f,40,40),star);
			
			GUI.color = new Color(0.3f, 0.3f, 0.3f);
			if (((float)PlayerScript.hitCount/(float)PlayerScript.shotsCount)*100f>90f)
			{
				GUI.color = Color.white;
			}
			GUI.DrawTexture(new Rect(205f,125f,40,40),star);
			
			// Restores the colour, the alignment and the size of 20 on the shared style for later
			// draws.
			GUI.color = Color.white;
			GUIFactoryScript.Instance.standartText.alignment = TextAnchor.MiddleCenter;
			GUIFactoryScript.Instance.standartText.fontSize = 20;

			if(GUI.Button(new Rect(15,180,90,60), "Menu", GUIFactoryScript.Instance.standartButton))
			{
				AudioManagerScript.Instance.PlayClickSound();
				Application.LoadLevel(Scenes.MENU);
			}
			
			if(GUI.Button(new Rect(115,180,90,60), "Shop", GUIFactoryScript.Instance.standartButton))
			{
				AudioManagerScript.Instance.PlayClickSound();
				// SHOP_STATE has no case below, so this manager draws nothing until
				// ShopManagerScript calls CloseShop, which returns to the results panel.
				state = SHOP_STATE;
				ShopManager.OpenShop(CloseShop);
			}
			
			if(GUI.Button(new Rect(215,180,90,60), restart, GUIFactoryScript.Instance.standartButton))
			{
				AudioManagerScript.Instance.PlayClickSound();
				Time.timeScale = 1.0f;
				// Advancing and saving Progress before reloading the scene makes Start pick up the
				// next level.
				level ++;
				PlayerPrefs.SetInt("Progress", level);
				Time.timeScale = 1.0f;
				Application.LoadLevel(Application.loadedLevelName);
			}
			GUI.EndGroup();
			break;
		case FAIL_STATE:
			// This panel uses the default skin, unlike the other panels.
			GUI.Box(new Rect(80f,35f,320f,245f), "Try again");
			
			Time.timeScale = 0.0f;
			
			if(GUI.Button(new Rect(255,215,90,60), "Restart Level"))
			{
				Time.timeScale = 1.0f;
				Application.LoadLevel(Application.loadedLevelName);
			}
			if(GUI.Button(new Rect(135,215,90,60), "Menu"))
			{
				Time.timeScale = 1.0f;
				Application.LoadLevel(Scenes.MENU);
			}
			break;
		case PAUSE_STATE:
			GUI.BeginGroup(new Rect(100f,45f,280f,225f),"", GUIFactoryScript.Instance.dialogFrame);
			
			GUI.Label(new Rect(115,15,50,20), "Game paused", GUIFactoryScript.Instance.standartText);
			if(GUI.Button(new Rect(80,45,120,60), "Main menu",GUIFactoryScript.Instance.standartButton))
			{
				AudioManagerScript.Instance.PlayClickSound();
				ClosingGUIPlane.Instance.Close();
				Application.LoadLevel(Scenes.MENU);
			}
			if(GUI.Button(new Rect(80,100,120,60), "Options",GUIFactoryScript.Instance.standartButton))
			{
				AudioManagerScript.Instance.PlayClickSound();
				// SETTINGS_STATE draws nothing here. OptionsManagerScript's call to CloseOptions
				// returns to the pause panel and reapplies sensitivity.
				state = SETTINGS_STATE;
				OptionsManagerScript.Instance.OpenOptions(CloseOptions);
			}
			if(GUI.Button(new Rect(80,155,120,60), "Resume",GUIFactoryScript.Instance.standartButton))
			{
				AudioManagerScript.Instance.PlayClickSound();
				DisappearPause();
			}
			GUI.EndGroup();
			break;
		case SETTINGS_STATE:
			break;
		}
	}
	
	public int GetState()
	{
		return state;
	}	
	private void CloseShop()
	{
		state    = WIN_STATE;
	}
	private void CloseOptions()
	{
		state    = PAUSE_STATE;
		PlayerScript.Set_Sensitivity();
	}
}
