/*
 * Plays music and one-shot sound effects chosen by SoundEnums from a list of clips set in the
 * inspector. One instance persists across scenes as Instance, and later copies destroy themselves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlobalSound : MonoBehaviour
{
	[SerializeField]
	private AudioSource soundSource;

	[SerializeField]
	private AudioSource musicSource;

	public static GlobalSound Instance;

	private bool _musicState = true;

	[SerializeField]
	private List<SoundItem> soundList = new List<SoundItem>();

	private void Awake()
	{
		if (GlobalSound.Instance == null)
		{
			UnityEngine.Object.DontDestroyOnLoad(this);
			GlobalSound.Instance = this;
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public void PlayMusic(SoundEnums type)
	{
		if (type == SoundEnums.None)
		{
			return;
		}
		if (!this._musicState)
		{
			return;
		}
		// Takes the first list entry with the matching type; a missing clip is logged and nothing
		// plays.
		SoundItem soundItem = this.soundList.Find((SoundItem element) => element.type == type);
		if (soundItem == null)
		{
			Debug.LogError("Music not found " + type);
			return;
		}
		this.musicSource.clip = soundItem.clip;
		this.musicSource.Play();
	}

	public void PlaySound(SoundEnums type)
	{
		if (type == SoundEnums.None)
		{
			return;
		}
		// Effects follow the user's saved SoundState, so GameCore.Instance must exist before any
		// sound is played.
		if (!GameCore.Instance.User.SoundState)
		{
			return;
		}
		SoundItem soundItem = this.soundList.Find((SoundItem element) => element.type == type);
		if (soundItem == null)
		{
			Debug.LogError("Sound not found " + type);
			return;
		}
		// PlayOneShot lets effects overlap on the same source instead of replacing each other.
		this.soundSource.PlayOneShot(soundItem.clip);
	}

	public void StopSound()
	{
		this.soundSource.Stop();
	}
}
