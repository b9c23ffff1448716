using UnityEngine;

/// <summary>
/// The buttons drawn over the round: pause, and on touch platforms fire. Rects are in the 480 by
/// 320 layout.
/// </summary>
public class GameUIScript
{
	private PlayerScript player;
	private Rect pauseButtonRect = new Rect(10, 10, 50, 40);
	private Rect fireButtonRect = new Rect(390, 230, 80, 80);
	
	public GameUIScript(PlayerScript _player)
	{
		player = _player;
	}
	
	public void DrawInterface()
	{
		if (GUI.Button(pauseButtonRect, "Pause", GUIFactoryScript.Instance.standartButton))
		{
			AudioManagerScript.Instance.PlayClickSound();
			GameManagerScript.Instance.SetPauseOn();
		}
		
		if (PlatformManager.Instance.isMobile())
		{
			// Touches on this button are read in MobileFire; a mouse click on it does nothing.
			GUI.Button(fireButtonRect, "Fire", GUIFactoryScript.Instance.standartButton);
		}
	}
	
	public bool IfInteractWithUIRect(Vector3 mousePosition)
	{
		Vector2 point = ToLayout(mousePosition);
		
		if (pauseButtonRect.Contains(point))
			return true;
		
		return PlatformManager.Instance.isMobile() && fireButtonRect.Contains(point);
	}
	
	public void MobileFire()
	{
		foreach (Touch touch in Input.touches)
		{
			if (fireButtonRect.Contains(ToLayout(touch.position)))
			{
				// Held, only an automatic weapon goes on firing; others fire once per touch.
				if (touch.phase == TouchPhase.Began || GameItemFactory.GetInstance().SelectedWeapon.isAutomatic)
				{
					player.Fire();
				}
			}
		}
	}
	
	// Screen pixels from the bottom left to the layout, from the top left.
	private Vector2 ToLayout(Vector2 screenPoint)
	{
		return new Vector2(screenPoint.x * Utils.ScreenWidth / Screen.width, (Screen.height - screenPoint.y) * Utils.ScreenHeight / Screen.height);
	}
}
