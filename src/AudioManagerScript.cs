/*
 * Plays game audio through one AudioSource added to a persistent singleton object: looping music
 * on the source's clip slot and one-shot effects layered over it. Effect clips are loaded from
 * Resources once in Awake, while the menu track loads on each PlayMenuMusic call. Every effect
 * checks the options singleton's SoundOn flag and music checks MusicOn, so a changed option
 * applies on the next call, or through CheckMusicPlaying for music already set.
 */
using UnityEngine;

public class AudioManagerScript : SingletonMonoBehaviour<AudioManagerScript> {
	private AudioClip clickSound;
	private AudioClip cancelSound;
	private AudioClip purchaseSound;
	private AudioClip menuMusic;
	private AudioClip fruitHitSound;
	private AudioClip comboHitSound;
	private AudioClip skipFruitSound;
	private AudioClip gameOverSound;

	private void Awake () {

		// Every audio call in this class plays through the AudioSource added here.
		gameObject.AddComponent<AudioSource>();
		name = "AudioManager";
		hideFlags = HideFlags.None;
		DontDestroyOnLoad (this);

		clickSound = Resources.Load ("Audio/click") as AudioClip;
		purchaseSound = Resources.Load ("Audio/purchase") as AudioClip;
		cancelSound = Resources.Load ("Audio/cancel") as AudioClip;
		fruitHitSound = Resources.Load ("Audio/fruit_hit_1") as AudioClip;
		comboHitSound = Resources.Load ("Audio/combo") as AudioClip;
		skipFruitSound = Resources.Load ("Audio/skip") as AudioClip;
		gameOverSound = Resources.Load("Audio/gameover") as AudioClip;
	}

	public void Init() {
	}

	public void PlayMenuMusic () {
		menuMusic = Resources.Load("Audio/menu") as AudioClip;
		audio.clip = menuMusic;
		audio.loop = true;
		
		if (OptionsManagerScript.Instance.MusicOn) {
			audio.Play();
		}
	}

	public void CheckMusicPlaying () {
		if (OptionsManagerScript.Instance.MusicOn) {
			// Music resumes only when a clip is set, so once StopMenuMusic has cleared the clip,
			// nothing restarts it here.
			if (!audio.isPlaying && audio.clip != null) {
				audio.Play ();
			}
		} else {
			if(audio.isPlaying) {
				audio.Pause();
			}
		}
	}

	public void StopMenuMusic () {
		audio.clip = null;
		audio.Pause();
	}
	
	public void PlayClickSound() {
		if (OptionsManagerScript.Instance.SoundOn) {
			// The second argument scales volume relative to the source, so 0.7 is quieter than
			// effects played without a scale.
			audio.PlayOneShot(clickSound,0.7f);
		}
	}
	
	public void PlayPurchaseSound() {
		if (OptionsManagerScript.Instance.SoundOn) {
			audio.PlayOneShot(purchaseSound,0.6f);
		}
	}

	public void PlayFruitHit() {
		if (OptionsManagerScript.Instance.SoundOn) {
			audio.PlayOneShot(fruitHitSound);
		}
	}
	
	public void PlayCancelSound() {
		if (OptionsManagerScript.Instance.SoundOn) {
			audio.PlayOneShot(cancelSound);
		}
	}
	
	public void PlayComboSound() {
		if (OptionsManagerScript.Instance.SoundOn) {
			audio.PlayOneShot(comboHitSound);
		}
	}

	public void PlaySkipSound() {
		if (OptionsManagerScript.Instance.SoundOn) {
			audio.PlayOneShot(skipFruitSound,0.8f);
		}
	}

	public void PlayGameOverSound() {
		if (OptionsManagerScript.Instance.SoundOn) {
			audio.PlayOneShot (gameOverSound, 0.7f);
		}
	}

	public void PlayCustomSound(AudioClip customSound) {
		if (OptionsManagerScript.Instance.SoundOn) {
			audio.PlayOneShot(customSound);
		}
	}
}
