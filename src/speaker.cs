/*
 * Toggles all audio from one button. Start sets "sound" to 1 when the key is missing and shows
 * texture 0 for on and 1 for off. Each click flips "sound" and "Music" together, swaps the
 * texture, and messages the objects named "Main Camera" and "Camera".
 */
using System;
using UnityEngine;
[Serializable]
public class speaker : MonoBehaviour
{
	public GUITexture guitexture;
	public Texture2D[] level_tex2d;
	public AudioClip click_BtnSound;
	public speaker()
	{
	}
	public virtual void Start()
	{
		if (!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetInt("sound", 1);
		}
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			guitexture.texture = level_tex2d[0];
		}
		else
		{
			guitexture.texture = level_tex2d[1];
		}
	}
	public virtual void OnMouseUp()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			guitexture.texture = level_tex2d[1];
			PlayerPrefs.SetInt("sound", 0);
			PlayerPrefs.SetInt("Music", 0);
			// The click is heard only when switching off; switching on plays no sound.
			this.audio.PlayOneShot(click_BtnSound);
			GameObject.Find("Main Camera").SendMessage("music_off");
			// Both named objects must exist in the scene, or Find yields nothing to message.
			GameObject.Find("Camera").SendMessage("music_off");
		}
		else
		{
			guitexture.texture = level_tex2d[0];
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.SetInt("Music", 1);
			GameObject.Find("Main Camera").SendMessage("music_on");
			GameObject.Find("Camera").SendMessage("musiccc_on");
		}
	}
	public virtual void Main()
	{
	}
}
