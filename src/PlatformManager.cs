/*
 * Keeps one lazily created instance that records the target platform and derives from it the
 * mobile and desktop input flags and the MonetizationManager switches.
 * SetPlatformSpecificParameters must be called before isMobile or isDesktop mean anything; until
 * then both return false.
 */
using UnityEngine;

public class PlatformManager
{
	public enum PlatformTypes
	{
		UNITYEDITOR,
		WP8,
		AndroidGooglePlay,
		IOS,
		WEB
	}

	private PlatformTypes currentPlatform;
	
	private static PlatformManager instance;
	private bool mobilePlatform;
	private bool desktopPlatform;

	private PlatformManager() {}
	
	public static PlatformManager Instance 
	{
		get 
		{ 
			if (instance == null)
				instance = new PlatformManager();

			return instance; 
		}
	}

	public bool isMobile()
	{
		return mobilePlatform;
	}

	public bool isDesktop()
	{
		return desktopPlatform;
	}
	
	public void SetPlatformSpecificParameters(PlatformTypes type)
	{
		// The flags are only ever set to true here, so a second call with another type adds to the
		// earlier flags instead of replacing them.
		this.currentPlatform = type;

		// The editor sets both flags, so PlayerScript runs its mouse and touch paths together.
		if (this.currentPlatform == PlatformTypes.UNITYEDITOR)
		{ 
			MonetizationManager.TapJoyActive = false;
			MonetizationManager.inAppActive = false;
			
			this.desktopPlatform = true;
			this.mobilePlatform = true;
		}
		
		if (this.currentPlatform == PlatformTypes.AndroidGooglePlay)
		{
			
			MonetizationManager.TapJoyActive = true;
			MonetizationManager.inAppActive = true;
			
			this.mobilePlatform = true;
		}
		
		if (this.currentPlatform == PlatformTypes.WP8)
		{
			MonetizationManager.TapJoyActive = false;
			MonetizationManager.inAppActive = false;
			
			this.mobilePlatform = true;
		}
		
		if (this.currentPlatform == PlatformTypes.IOS)
		{
			MonetizationManager.TapJoyActive = true;
			MonetizationManager.inAppActive = true;
			
			this.mobilePlatform = true;
		}
		
		// WEB leaves the monetization switches at whatever they already were.
		if (this.currentPlatform == PlatformTypes.WEB)
		{
			this.desktopPlatform = true;
		}
	}
	
	public PlatformTypes getPlatform ()
	{
		return this.currentPlatform;
	}
}
