/*
 * Handles the Escape key across scenes once Init has named the object and kept it alive between
 * scene loads. Every check runs on each press, so one press can toggle pause and also close open
 * options or shop.
 */
using UnityEngine;

public class QuitManager  : SingletonMonoBehaviour<QuitManager>
{
	public QuitManager()
	{
		
	}
	
	public void Init ()
	{
		hideFlags = HideFlags.None;
		name = "QuitManager";
		DontDestroyOnLoad (this);
	}
	
	private void Update ()
	{		
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (Application.loadedLevelName == Scenes.MENU && MenuManagerScript.Instance.GetState() == MenuManagerScript.STATE_MENU_DEFAULT)
				Application.Quit ();
			
			if (Application.loadedLevelName == Scenes.LEVEL)
			{
				// Escape closes pause and pauses gameplay; other game states are left unchanged.
				if (GameManagerScript.Instance.GetState () == GameManagerScript.PAUSE_STATE)
					GameManagerScript.Instance.DisappearPause();
				else if (GameManagerScript.Instance.GetState() == GameManagerScript.GAMEPROCESS_STATE)
					GameManagerScript.Instance.SetPauseOn();
			}
			
			if (OptionsManagerScript.Instance.isOpen)
				OptionsManagerScript.Instance.DisappearOptions();
			
			if (ShopManagerScript.Instance.isOpen)
				ShopManagerScript.Instance.DisappearShop();
		}
	}
}
