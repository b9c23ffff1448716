using UnityEngine;

public class MenuManagerScript : SingletonMonoBehaviour<MenuManagerScript>
{
	public const int STATE_MENU_DEFAULT = 0;
	public const int STATE_MENU_SHOP = 1;
	public const int STATE_MENU_OPTIONS = 2;
	
	// The managers are started once per launch, not on every return to the menu.
	static bool isGameStarted = false;
	int state;
	
	void Start()
	{
		if (!isGameStarted)
		{
			isGameStarted = true;
#if UNITY_ANDROID
			PlatformManager.Instance.SetPlatformSpecificParameters(PlatformManager.PlatformTypes.AndroidGooglePlay);
#elif UNITY_IPHONE
			PlatformManager.Instance.SetPlatformSpecificParameters(PlatformManager.PlatformTypes.IOS);
#elif UNITY_WP8
			PlatformManager.Instance.SetPlatformSpecificParameters(PlatformManager.PlatformTypes.WP8);
#else
			PlatformManager.Instance.SetPlatformSpecificParameters(PlatformManager.PlatformTypes.UNITYEDITOR);
#endif
			QuitManager.Instance.Init();
			AudioManagerScript.Instance.Init();
			new TimesOpenManager().initCheck();
		}
		
		state = STATE_MENU_DEFAULT;
		AudioManagerScript.Instance.PlayMenuMusic();
		Screen.showCursor = true;
	}
	
	public int GetState()
	{
		return state;
	}
	
	void OnGUI()
	{
		GUI.matrix = Utils.GetInstance().guiMatrix;
		
		if (state == STATE_MENU_DEFAULT)
		{
			if (GUI.Button(new Rect(180, 90, 120, 60), "Play", GUIFactoryScript.Instance.standartButton))
			{
				AudioManagerScript.Instance.PlayClickSound();
				AudioManagerScript.Instance.StopMenuMusic();
				Application.LoadLevel(Scenes.LEVEL);
			}
			if (GUI.Button(new Rect(180, 160, 120, 60), "Shop", GUIFactoryScript.Instance.standartButton))
			{
				AudioManagerScript.Instance.PlayClickSound();
				state = STATE_MENU_SHOP;
				ShopManagerScript.Instance.OpenShop(CloseWindow);
			}
			if (GUI.Button(new Rect(410, 250, 60, 60), "Options", GUIFactoryScript.Instance.settingsButton))
			{
				AudioManagerScript.Instance.PlayClickSound();
				state = STATE_MENU_OPTIONS;
				OptionsManagerScript.Instance.OpenOptions(CloseWindow);
			}
		}
	}
	
	private void CloseWindow()
	{
		state = STATE_MENU_DEFAULT;
	}
}
