/*
 * Builds the shared GUIStyles once in Awake from a font and textures under Resources, and exposes
 * them to every OnGUI caller through the singleton Instance. The styles are shared objects. A
 * caller that changes standartText's size, alignment or weight changes it for all later draws and
 * has to set it back, as GameManagerScript does.
 */
using UnityEngine;

public class GUIFactoryScript : SingletonMonoBehaviour<GUIFactoryScript> 
{
	public GUIStyle standartButton;
	public GUIStyle standartText;
	public GUIStyle fbButton;
	public GUIStyle fbInviteButton;
	public GUIStyle vkButton;
	public GUIStyle twButton;
	public GUIStyle iosButton;
	public GUIStyle androidButton;
	public GUIStyle wpButton;

	public GUIStyle musicToggle;
	public GUIStyle soundToggle;
	public GUIStyle dialogFrame;
	public GUIStyle sliderBackground;

	public GUIStyle settingsButton;
	public Font mainFont;

	/// <summary>
	/// Styles and textures are loaded in Awake, so they exist as soon as the component is added.
	/// </summary>
	private void Awake()
	{
		// Setting name renames the GameObject that this component sits on.
		this.name = "GUIFactoryScript";

		// Resources.Load with an as cast yields null when the asset is missing or of another type,
		// which leaves the style with no font or background.
		mainFont = Resources.Load("Fonts/StAndrew") as Font;

		standartButton = new GUIStyle();
		standartButton.font = mainFont;
		standartButton.normal.background = Resources.Load("Textures/button") as Texture2D;
		standartButton.active.background = Resources.Load("Textures/buttonclick") as Texture2D;
		standartButton.alignment = TextAnchor.MiddleCenter;

		settingsButton = new GUIStyle();
		settingsButton.font = mainFont;
		settingsButton.normal.background = Resources.Load("Textures/settings") as Texture2D;
		settingsButton.active.background = Resources.Load("Textures/settingsclick") as Texture2D;
		settingsButton.alignment = TextAnchor.MiddleCenter;
		
		fbButton = new GUIStyle();
		fbButton.font = mainFont;
		// The share buttons use the same texture for normal and active, so pressing them shows no
		// change. The three platform buttons below set only normal.
		fbButton.normal.background = Resources.Load("Textures/fb") as Texture2D;
		fbButton.active.background = Resources.Load("Textures/fb") as Texture2D;
		fbButton.alignment = TextAnchor.MiddleCenter;
		
		fbInviteButton = new GUIStyle();
		fbInviteButton.font = mainFont;
		fbInviteButton.normal.background = Resources.Load("Textures/fb_invite") as Texture2D;
		fbInviteButton.active.background = Resources.Load("Textures/fb_invite") as Texture2D;
		fbInviteButton.alignment = TextAnchor.MiddleCenter;

		vkButton = new GUIStyle();
		vkButton.font = mainFont;
		vkButton.normal.background = Resources.Load("Textures/vk") as Texture2D;
		vkButton.active.background = Resources.Load("Textures/vk") as Texture2D;
		vkButton.alignment = TextAnchor.MiddleCenter;
		
		twButton = new GUIStyle();
		twButton.font = mainFont;
		twButton.normal.background = Resources.Load("Textures/tw") as Texture2D;
		twButton.active.background = Resources.Load("Textures/tw") as Texture2D;
		twButton.alignment = TextAnchor.MiddleCenter;
		
		iosButton = new GUIStyle();
		iosButton.font = mainFont;
		iosButton.normal.background = Resources.Load("Textures/ios") as Texture2D;
		iosButton.alignment = TextAnchor.MiddleCenter;
		
		androidButton = new GUIStyle();
		androidButton.font = mainFont;
		androidButton.normal.background = Resources.Load("Textures/android") as Texture2D;
		androidButton.alignment = TextAnchor.MiddleCenter;

		wpButton = new GUIStyle();
		wpButton.font = mainFont;
		wpButton.normal.background = Resources.Load("Textures/wp") as Texture2D;
		wpButton.alignment = TextAnchor.MiddleCenter;

		sliderBackground = new GUIStyle();
		sliderBackground.normal.background = Resources.Load("Textures/slider") as Texture2D;
		sliderBackground.active.background = Resources.Load("Textures/slider") as Texture2D;

		standartText = new GUIStyle();
		standartText.font = mainFont;
		// White, 20-point, centred text is the baseline that GameManagerScript restores after
		// drawing its left-aligned, 15-point and bold labels.
		standartText.normal.textColor = Color.white;
		standartText.fontSize = 20;
		standartText.alignment = TextAnchor.MiddleCenter;

		dialogFrame = new GUIStyle();
		dialogFrame.normal.background = Resources.Load("Textures/fon1") as Texture2D;
		// GameManagerScript uses dialogFrame as the background of its results and pause groups.
		dialogFrame.alignment = TextAnchor.UpperCenter;

		musicToggle = new GUIStyle();			
		// For a toggle, normal is drawn when the value is false and onNormal when it is true, so
		// the no-music texture shows while music is off.
		musicToggle.normal.background = Resources.Load("Textures/nomusic") as Texture2D;		
		musicToggle.onNormal.background = Resources.Load("Textures/music") as Texture2D;

		soundToggle = new GUIStyle();	
		soundToggle.normal.background = Resources.Load("Textures/nosound") as Texture2D;		
		soundToggle.onNormal.background = Resources.Load("Textures/sound") as Texture2D;
	}
}
