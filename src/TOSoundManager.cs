/*
 * Starts the game muted, and two seconds later Update calls startPlaySound once. That call sets up
 * the music connection, unmutes, loads the saved sound settings and applies the saved music and
 * SFX levels. Each level runs from 0 to 3: 0 mutes, and 1, 2 and 3 set volume 0.2, 0.5 and 1 with
 * a matching label. ChangeSoundMusic and ChangeSoundSFX step a level and wrap from 3 to 0. Every
 * applied level is written back through SaveGameManager.
 */
using UnityEngine;
using GFramework;
using UnityEngine.UI;

public class TOSoundManager : SingletonMono<TOSoundManager> {
	
	public AudioClip musicSound;
	public Text txtSoundMusic;
	int levelSoundMusic;

	public Text txtSFX;
	int levelSoundSFX;

	float countTimeSound;

	bool isPlaySound;

	SoundConnection sc;

	// Use this for initialization
	void Start () {
		MuteSoundMusic();
		MuteSFX();

		countTimeSound = Time.time + 2f;
	}

	void startPlaySound()
	{
		sc = SoundManager.CreateSoundConnection ("TemporarySoundConnection", SoundManager.PlayMethod.ContinuousPlayThrough, new AudioClip[]{musicSound});

		SoundManager.MuteMusic(false);
		SoundManager.MuteSFX(false);

		// Settings are loaded before isCheckSoundMusic and isCheckSFX read them.
		Singleton<SaveGameManager>.instance.LoadSaveSound();

		SoundManager.Play (musicSound, true, null);
		levelSoundMusic = 2;
		levelSoundSFX = 3;
		levelSoundMusic = Singleton<SaveGameManager>.instance.isCheckSoundMusic ();
		ControlSoundMuic ();
		levelSoundSFX = Singleton<SaveGameManager>.instance.isCheckSFX ();
		ControlSFX ();
	}

	void Update()
	{
		// isPlaySound limits startPlaySound to a single call.
		if (!isPlaySound && countTimeSound < Time.time)
		{
			startPlaySound();
			isPlaySound = true;
		}
	}

	void MuteSoundMusic()
	{
		SoundManager.MuteMusic(true);
	}
	void MuteSFX()
	{
		SoundManager.MuteSFX(true);
	}

	void SetVolume100Music()
	{
		SoundManager.SetVolumeMusic(1f);
	}
	void SetVolume50Music()
	{
		SoundManager.SetVolumeMusic(0.5f);
	}
	void SetVolume20Music()
	{
		SoundManager.SetVolumeMusic(0.2f);
	}

	void SetVolume100SFX()
	{
		SoundManager.SetVolumeSFX(1f);
	}
	void SetVolume50SFX()
	{
		SoundManager.SetVolumeSFX(0.5f);
	}
	void SetVolume20SFX()
	{
		SoundManager.SetVolumeSFX(0.2f);
	}

	public void PlaySFX(string nameSound, bool isLoop, float timeDelay)
	{
		SoundManager.PlaySFX (nameSound, isLoop, timeDelay);
	}

	public void ChangeSoundMusic()
	{
		// Cycles 3 → 0 (off) → 1 → 2 → 3.
		levelSoundMusic++;
		if(levelSoundMusic >3)
		{
			levelSoundMusic = 0;
		}

		ControlSoundMuic ();
	}

	public void ChangeSoundSFX()
	{
		levelSoundSFX++;
		if(levelSoundSFX >3)
		{
			levelSoundSFX = 0;
		}
		
		ControlSFX ();
	}
	
	public void ControlSoundMuic()
	{
		if(levelSoundMusic==0)
		{
			txtSoundMusic.text = "Music: Off";
			MuteSoundMusic();
		}else
		{
			// Any level above 0 unmutes first, because an earlier Off left music muted.
			SoundManager.MuteMusic(false);
		}

		
		if(levelSoundMusic ==1)
		{
			txtSoundMusic.text = "Music: Slow";
			
			SetVolume20Music();

		}else if(levelSoundMusic ==2)
		{
			txtSoundMusic.text = "Music: Mid";
			
			SetVolume50Music();
			
		}else if(levelSoundMusic ==3)
		{
			txtSoundMusic.text = "Music: High";
			
			SetVolume100Music();
			
		}
		
		
		// Saved on every call, including the first apply in startPlaySound.
		Singleton<SaveGameManager>.instance.SetOnSoudnMusic (levelSoundMusic);
		
	}
			
	public void ControlSFX()
	{
		if(levelSoundSFX==0)
		{
			txtSFX.text = "SFX: Off";
			MuteSFX();
		}else
		{
			SoundManager.MuteSFX(false);
		}
		
		if(levelSoundSFX ==1)
		{
			txtSFX.text = "SFX: Slow";
			SetVolume20SFX();
		}else if(levelSoundSFX ==2)
		{
			txtSFX.text = "SFX: Mid";
			SetVolume50SFX();
		}else if(levelSoundSFX ==3)
		{
			txtSFX.text = "SFX: High";
			SetVolume100SFX();
		}
		
		Singleton<SaveGameManager>.instance.SetOnSFX (levelSoundSFX);
		
	}
}
