using System;
using UnityEngine;
[Serializable]
public class camera_music : MonoBehaviour
{
	/// <summary>
	/// Receives the music messages that SettingButton and speaker send to the cameras, and starts
	/// or stops the music of this object's AudioSource.
	/// </summary>
	public virtual void music_on()
	{
		this.audio.Play();
	}
	public virtual void musiccc_on()
	{
		this.audio.Play();
	}
	public virtual void music_off()
	{
		this.audio.Stop();
	}
}
