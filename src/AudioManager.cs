/*
 * Plays music on this object's AudioSource and on a second child source, and plays one-shot
 * effects on a third child source, keeping the mute choices in PlayerPrefs. Awake maps each
 * SoundFX value to its inspector clip. Start binds the three sources and restores the mute state.
 * ChangeGameMusic layers the airborne track by fading only the secondary source's volume, driven
 * by the game timer. Both mute flags are reset to unmuted on quit, so a saved mute lasts only
 * until the application exits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour 
{
	/// <summary>
	/// Only SKIER_AIRBORNE raises the secondary source's volume; any other value fades it out.
	/// </summary>
	public enum GameMusic
	{
		MAIN_MUSIC,
		SKIER_AIRBORNE,
	}


	/// <summary>
	/// Each value cast to int is its key in soundFX_Dictionary.
	/// </summary>
	public enum SoundFX
	{
		CROWD_CHEER_WIN,
		LETTER_TONE_COMPLETE,
		LETTER_TONE_SINGLE,
		SKI_JUMP_LAND,
		SKI_JUMP_TAKEOFF,
		SOCCER_KICK,
		SOCCER_CATCH,
		SOCCER_CHEER,
		SOCCER_CHEER_FINAL,
		SOCCER_AWW
	}


	private AudioSource main_ASource;
	[SerializeField] private AudioSource secondary_ASource;
	[SerializeField] private AudioSource soundFX_ASource;

	[SerializeField] private AudioClip CrowdCheerWin;
	[SerializeField] private AudioClip LetterTone_Complete;
	[SerializeField] private AudioClip LetterTone_Single;
	[SerializeField] private AudioClip Ski_Jump_Land;
	[SerializeField] private AudioClip Ski_Jump_Takeoff;
	[SerializeField] private AudioClip Soccer_Kick;
	[SerializeField] private AudioClip Soccer_Catch;
	[SerializeField] private AudioClip Soccer_Cheer;
	[SerializeField] private AudioClip Soccer_Cheer_Final;
	[SerializeField] private AudioClip Soccer_Aww;

	private bool isGameMusicFading = false;

	/// <summary>
	/// This is the level the secondary source fades up to. It is copied from the main source's
	/// volume in SetVolumeData.
	/// </summary>
	private float audioVolume_Max;

	[HideInInspector]
	public bool Mute_Music
	{
		get { return _muteMusic; }
		// A stored 1 means muted and a 0 means playing, and each set writes to disk at once.
		set
		{
			_muteMusic = value;
			if (_muteMusic == true)
			{
				PlayerPrefs.SetInt("app_music_volume", 1);
			}
			else
			{
				PlayerPrefs.SetInt("app_music_volume", 0);
			}
			PlayerPrefs.Save();
		}
	}
	private bool _muteMusic;

	[HideInInspector]
	public bool Mute_SoundFX
	{
		get { return _muteSoundFX; }
		set
		{
			_muteSoundFX = value;
			if (_muteSoundFX == true)
			{
				PlayerPrefs.SetInt("app_soundfx_volume", 1);
			}
			else
			{
				PlayerPrefs.SetInt("app_soundfx_volume", 0);
			}
			PlayerPrefs.Save();
		}
	}
	private bool _muteSoundFX;

	public Dictionary<int, AudioClip> soundFX_Dictionary = null;

	public GameMusic CurrentGameMusic;

	void Awake()
	{
		// The dictionary is built in Awake so it exists before other objects' Start calls can
		// reach PlaySoundFX.
		soundFX_Dictionary = new Dictionary<int, AudioClip>();
		soundFX_Dictionary.Add((int)SoundFX.CROWD_CHEER_WIN,		CrowdCheerWin);
		soundFX_Dictionary.Add((int)SoundFX.LETTER_TONE_COMPLETE,	LetterTone_Complete);
		soundFX_Dictionary.Add((int)SoundFX.LETTER_TONE_SINGLE,		LetterTone_Single);
		soundFX_Dictionary.Add((int)SoundFX.SKI_JUMP_LAND,			Ski_Jump_Land);
		soundFX_Dictionary.Add((int)SoundFX.SKI_JUMP_TAKEOFF,		Ski_Jump_Takeoff);
		soundFX_Dictionary.Add((int)SoundFX.SOCCER_KICK,			Soccer_Kick);
		soundFX_Dictionary.Add((int)SoundFX.SOCCER_CATCH,			Soccer_Catch);
		soundFX_Dictionary.Add((int)SoundFX.SOCCER_CHEER,			Soccer_Cheer);
		soundFX_Dictionary.Add((int)SoundFX.SOCCER_CHEER_FINAL,		Soccer_Cheer_Final);
		soundFX_Dictionary.Add((int)SoundFX.SOCCER_AWW,				Soccer_Aww);
	}
	
	void Start()
	{
		main_ASource 		= GetComponent<AudioSource>();
		// These lines replace the inspector-assigned sources, so child 0 must carry the secondary
		// music source and child 1 the effects source.
		secondary_ASource 	= transform.GetChild(0).GetComponent<AudioSource>();
		soundFX_ASource 	= transform.GetChild(1).GetComponent<AudioSource>();

		SetVolumeData();
	}


	private void SetVolumeData()
	{
		audioVolume_Max = main_ASource.volume;
		secondary_ASource.volume = 0f;

		// A missing key reads as 0, so the first launch starts unmuted. Assigning through the
		// property saves the value again.
		if (PlayerPrefs.GetInt("app_music_volume") == 1)
		{
			Mute_Music = true;
		}
		else
		{
			Mute_Music = false;
		}

		if (PlayerPrefs.GetInt("app_soundfx_volume") == 1)
		{
			Mute_SoundFX = true;
		}
		else
		{
			Mute_SoundFX = false;
		}

		main_ASource.mute = Mute_Music;
		// Effects are not muted on their source; PlaySoundFX checks the flag instead.
		secondary_ASource.mute = Mute_Music;
	}


	void OnApplicationQuit()
	{
		// Play music on restart
		PlayerPrefs.SetInt("app_music_volume", 0);
		// Turn on sound FX on restart
		PlayerPrefs.SetInt("app_soundfx_volume", 0);
		
		PlayerPrefs.Save();
	}


	public void ChangeGameMusic(GameMusic changeTo)
	{
		// Repeated requests return early so that a running fade is not restarted.
		if (CurrentGameMusic == changeTo) return;

		CurrentGameMusic = changeTo;

		if (isGameMusicFading == true)
		{
			// This stops the running fade, and it also stops any other coroutine on this
			// component.
			StopAllCoroutines();
		}

		if (changeTo == GameMusic.SKIER_AIRBORNE)
		{
			// A fade-in always starts from silence, so after an interrupted fade-out the volume
			// drops to 0 before rising. A fade-out starts from the current volume.
			StartCoroutine(FadeGameplayMusic(0f, audioVolume_Max, 1f));
		}
		else
		{
			StartCoroutine(FadeGameplayMusic(secondary_ASource.volume, 0f, 1f));
		}
	}


	public void PlaySoundFX(SoundFX soundFX)
	{
		if (Mute_SoundFX == true) return;

		int key = (int)soundFX;
		// The second test is Unity's object check, so an unassigned clip plays nothing.
		if (soundFX_Dictionary.ContainsKey(key) && soundFX_Dictionary[key])
		{
			soundFX_ASource.PlayOneShot(soundFX_Dictionary[key], 1f);
		}
	}


	public void PauseAudio()
	{
		main_ASource.Pause();
		secondary_ASource.Pause();
	}
	public void UnPauseAudio()
	{
		main_ASource.Play();
		secondary_ASource.Play();
	}


	private IEnumerator FadeGameplayMusic(float volumeFrom, float volumeTo, float fadeTime) 
	{
		isGameMusicFading = true;
		float time = 0f;
		while(time < 1f) 
		{
			// time is progress from 0 to 1. With fadeTime 1 and a 0.02 s game delta it advances
			// 0.02 per frame and finishes in 50 frames. If game time stops, the fade stalls.
			time += GameTimer.Game_deltaTime / fadeTime;
			secondary_ASource.volume = Mathf.Lerp(volumeFrom, volumeTo, time);
			yield return null;
		}

		secondary_ASource.volume = volumeTo;
		isGameMusicFading = false;
	}
}
