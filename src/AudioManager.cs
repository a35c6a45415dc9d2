using UnityEngine;

/// <summary>
/// Plays the sound effects and keeps music and effects on or off as the options toggles save them.
/// </summary>
public class AudioManager : UnitySingleton<AudioManager>
{
	public AudioSource musicAudioSource;
	public AudioSource sfxAudioSource;

	void Awake()
	{
		if(musicAudioSource == null) musicAudioSource = gameObject.AddComponent<AudioSource>();
		if(sfxAudioSource == null) sfxAudioSource = gameObject.AddComponent<AudioSource>();

		// The saved values mean on when true, and on when unsaved.
		musicAudioSource.mute = !SaveData.GetBool("MuteMusic", true);
		sfxAudioSource.mute = !SaveData.GetBool("MuteSfx", true);
	}

	public void PlayOneShot(AudioClip clip)
	{
		sfxAudioSource.PlayOneShot(clip);
	}

	/// <summary>
	/// Called by the music toggle with its value.
	/// </summary>
	public void MusicOnOff(bool isOn)
	{
		SaveData.SetBool("MuteMusic", isOn, true);
		musicAudioSource.mute = !isOn;
	}

	/// <summary>
	/// Called by the sound effects toggle with its value.
	/// </summary>
	public void SfxOnOff(bool isOn)
	{
		SaveData.SetBool("MuteSfx", isOn, true);
		sfxAudioSource.mute = !isOn;
	}
}
