/*
 * Holds the music, sound and aim-sensitivity settings and the options dialog that edits them.
 * Values are read from PlayerPrefs on Awake and written back only when the dialog is dismissed
 * through DisappearOptions. OpenOptions must come first: it stores the closing callback and
 * records whether the shared closing plane was already open, so dismissal hides that plane only if
 * this dialog opened it. While isOpen is true, OnGUI draws the dialog each frame and writes button
 * and slider changes straight into the public fields.
 */
using UnityEngine;

public class OptionsManagerScript: SingletonMonoBehaviour<OptionsManagerScript>
{
	public static string MUSIC_PREFS_KEY = "MUSIC";
	public static string SOUND_PREFS_KEY = "SOUND";
	public static string SENSIVITY_PREFS_KEY = "SENSIVITY";
	public bool MusicOn;
	public bool SoundOn;
	/// <summary>
	/// Set by the slider to a whole number from -100 to 100; PlayerScript.Set_Sensitivity turns it
	/// into the aim multiplier.
	/// </summary>
	public int Sensitivity;
	
	public bool isOpen;
	private GUIAlphaAnimator alphaAnimator = new GUIAlphaAnimator();
	/// <summary>
	/// Stored by OpenOptions and invoked by DisappearOptions, so DisappearOptions expects
	/// OpenOptions to have run first.
	/// </summary>
	private VoidDelegate closingOptionsDelegate;
	
	private int depth;
	/// <summary>
	/// True when another dialog had already opened the closing plane, in which case closing options
	/// leaves that plane alone.
	/// </summary>
	private bool isCloseGUIPlaneWasActive;
	
	public void Awake()
	{
		LoadData();
	}
	
	public void Update()
	{
		
	}
	
	private void Start()
	{
		isOpen = false;
		name = "OptionsManagerScript";
		hideFlags = HideFlags.None;
		DontDestroyOnLoad(this);
		
		// GUI.depth draws lower values on top, so -2 puts this dialog above GUI drawn at depth 0
		// or -1.
		depth = -2;
	}
	
	public void OpenOptions(VoidDelegate _closingOptionsDelegate)
	{
		isCloseGUIPlaneWasActive = ClosingGUIPlane.Instance.isOpened();
		
		if (!isCloseGUIPlaneWasActive)
			ClosingGUIPlane.Instance.Open();
		
		alphaAnimator.Appear();
		
		closingOptionsDelegate = _closingOptionsDelegate;
		
		isOpen = true;
	}
	
	public void DisappearOptions()
	{
		SaveData();
		
		if (!isCloseGUIPlaneWasActive)
			ClosingGUIPlane.Instance.Disappear();
		
		// CloseOptions is handed to the fade-out, so isOpen stays true and the dialog keeps
		// drawing while it fades.
		alphaAnimator.Disappear(CloseOptions);
		
		// Runs at once, before the fade-out has finished.
		closingOptionsDelegate();
	}
	
	public void CloseOptions()
	{
		isOpen = false;
	}
	
	private void LoadData ()
	{	
		// Default 1 means music and sound start on when nothing has been saved; sensitivity
		// defaults to 0, which PlayerScript maps to 1.1.
		MusicOn = Utils.IntToBool(PlayerPrefs.GetInt(MUSIC_PREFS_KEY, 1));
		SoundOn = Utils.IntToBool(PlayerPrefs.GetInt(SOUND_PREFS_KEY, 1));
		Sensitivity = PlayerPrefs.GetInt(SENSIVITY_PREFS_KEY, 0);
	}
	
	private void SaveData ()
	{
		PlayerPrefs.SetInt(MUSIC_PREFS_KEY, Utils.BoolToInt(MusicOn));
		PlayerPrefs.SetInt(SOUND_PREFS_KEY, Utils.BoolToInt(SoundOn));
		PlayerPrefs.SetInt(SENSIVITY_PREFS_KEY, Sensitivity);
	}
	
	public void OnGUI()
	{
		if (isOpen)
		{
			GUI.depth = depth;
			GUI.matrix = Utils.GetInstance().guiMatrix;
			
			alphaAnimator.AnimateAlpha();
			
			GUI.Box(new Rect(80, 55 , 320, 200), string.Empty, GUIFactoryScript.Instance.dialogFrame);
			GUI.Label(new Rect(80, 70 , 320, 20), "Options", GUIFactoryScript.Instance.standartText);
			
			// The style is shared, so its font size is set to 15 for the rows and restored to 20
			// before the ok button; the title above is drawn with whatever size the previous frame
			// left.
			GUIFactoryScript.Instance.standartText.fontSize = 15;
			GUI.Label(new Rect(130, 95 , 100, 20), "Aim sensitivity:", GUIFactoryScript.Instance.standartText);
			// The float slider value is truncated toward zero by the cast, e.g. 37.8 is stored as
			// 37 and -37.8 as -37.
			OptionsManagerScript.Instance.Sensitivity = (int) GUI.HorizontalSlider (new Rect (275, 100, 80, 20), OptionsManagerScript.Instance.Sensitivity, -100.0f, 100.0f);
			
			GUI.Label(new Rect(125, 125 , 100, 20), "Sound:", GUIFactoryScript.Instance.standartText);
			if (SoundOn)
			{
				if(GUI.Button(new Rect(300, 120 , 30, 30), "On", GUIFactoryScript.Instance.standartButton))
				{
					SoundOn = false;
					
					AudioManagerScript.Instance.PlayClickSound();
				}
			}
			else
			{
				if(GUI.Button(new Rect(300, 120 , 30, 30), "Off", GUIFactoryScript.Instance.standartButton))
				{
					SoundOn = true;
					
					AudioManagerScript.Instance.PlayClickSound();
				}
			}
			
			
			GUI.Label(new Rect(125, 160 , 100, 20), "Music:", GUIFactoryScript.Instance.standartText);
			if(MusicOn)
			{
				if(GUI.Button(new Rect(300, 155 , 30, 30), "On", GUIFactoryScript.Instance.standartButton))
				{
					MusicOn = false;
					
					AudioManagerScript.Instance.PlayClickSound();
		            }
			}
			else
			{
				if(GUI.Button(new Rect(300, 155 , 30, 30), "Off", GUIFactoryScript.Instance.standartButton))
				{
					MusicOn = true;
					
					AudioManagerScript.Instance.PlayClickSound();
				}
			}
			
			GUIFactoryScript.Instance.standartText.fontSize = 20;
			// DisappearOptions saves first, so CheckMusicPlaying sees the new MusicOn value.
			if(GUI.Button(new Rect(180, 190, 120, 60), "ok", GUIFactoryScript.Instance.standartButton))
			{
				DisappearOptions();
				
				AudioManagerScript.Instance.CheckMusicPlaying();
				
				AudioManagerScript.Instance.PlayClickSound();
			}
		}
	}
}
