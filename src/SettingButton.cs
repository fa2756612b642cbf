/*
 * Drives one settings-screen button, chosen by Btn_Name, that changes a stored PlayerPrefs setting
 * and shows its state through btn_gui. Start calls btns_setting to show the saved value. A click
 * runs action_up, which dispatches to music, sound, difficulty or timef. Music and sound toggle
 * between 1 and 0 whatever the direction, while difficulty cycles 0–2 and time cycles 0–3
 * according to BtnType. Music changes also send music_on or music_off to the scene object named
 * "Main Camera".
 */
using System;
using UnityEngine;
[Serializable]
public class SettingButton : MonoBehaviour
{
	public GUITexture btn_gui;
	/// <summary>
	/// For the toggles, entry 0 shows on and entry 1 shows off. For difficulty and time, the stored
	/// value is the index, so these need three and four entries.
	/// </summary>
	public Texture2D[] btn_texture;
	public btns_name Btn_Name;
	public settingbtns BtnType;
	public AudioClip click_BtnSound;
	public SettingButton()
	{
		// Defaults to the time setting stepping back until set in the Inspector.
		Btn_Name = btns_name.time;
		BtnType = settingbtns.back;
	}
	public virtual void btn_sound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			this.audio.PlayOneShot(click_BtnSound);
		}
	}
	public virtual void Start()
	{
		btns_setting();
	}
	public virtual void Update()
	{
	}
	public virtual void OnMouseEnter()
	{
		btn_sound();
	}
	public virtual void OnMouseExit()
	{
	}
	public virtual void OnMouseUp()
	{
		action_up();
	}
	public virtual void action_up()
	{
		if (Btn_Name == btns_name.Music)
		{
			music();
		}
		else if (Btn_Name == btns_name.Sound)
		{
			sound();
		}
		else if (Btn_Name == btns_name.Difficulty)
		{
			difficulty();
		}
		else if (Btn_Name == btns_name.time)
		{
			timef();
		}
	}
	public virtual void music()
	{
		// Back and next run the same toggle; the direction only matters for difficulty and time.
		if (BtnType == settingbtns.back)
		{
			// Any stored value other than 1, including a missing key read as 0, counts as off and
			// becomes 1.
			if (PlayerPrefs.GetInt("Music") == 1)
			{
				PlayerPrefs.SetInt("Music", 0);
				btn_gui.texture = btn_texture[1];
				// Requires an active object named "Main Camera" that handles music_off, otherwise
				// Find yields nothing to send to.
				GameObject.Find("Main Camera").SendMessage("music_off");
			}
			else
			{
				PlayerPrefs.SetInt("Music", 1);
				btn_gui.texture = btn_texture[0];
				GameObject.Find("Main Camera").SendMessage("music_on");
			}
		}
		else if (BtnType == settingbtns.next)
		{
			if (PlayerPrefs.GetInt("Music") == 1)
			{
				PlayerPrefs.SetInt("Music", 0);
				btn_gui.texture = btn_texture[1];
				GameObject.Find("Main Camera").SendMessage("music_off");
			}
			else
			{
				PlayerPrefs.SetInt("Music", 1);
				btn_gui.texture = btn_texture[0];
				GameObject.Find("Main Camera").SendMessage("music_on");
			}
		}
	}
	public virtual void sound()
	{
		if (BtnType == settingbtns.back)
		{
			if (PlayerPrefs.GetInt("sound") == 1)
			{
				PlayerPrefs.SetInt("sound", 0);
				btn_gui.texture = btn_texture[1];
			}
			else
			{
				PlayerPrefs.SetInt("sound", 1);
				btn_gui.texture = btn_texture[0];
			}
		}
		else if (BtnType == settingbtns.next)
		{
			if (PlayerPrefs.GetInt("sound") == 1)
			{
				PlayerPrefs.SetInt("sound", 0);
				btn_gui.texture = btn_texture[1];
			}
			else
			{
				PlayerPrefs.SetInt("sound", 1);
				btn_gui.texture = btn_texture[0];
			}
		}
	}
	public virtual void difficulty()
	{
		int no;
		// Difficulty stays in 0–2: back from 1 gives 0, back from 0 wraps to 2, and next from 2
		// wraps to 0.
		no = PlayerPrefs.GetInt("difficulty");
		if (BtnType == settingbtns.back)
		{
			if (no > 0)
			{
				no = no - 1;
			}
			else
			{
				no = 2;
			}
			btn_gui.texture = btn_texture[no];
			PlayerPrefs.SetInt("difficulty", no);
		}
		else if (BtnType == settingbtns.next)
		{
			if (no < 2)
			{
				no = no + 1;
			}
			else
			{
				no = 0;
			}
			btn_gui.texture = btn_texture[no];
			PlayerPrefs.SetInt("difficulty", no);
		}
	}
	public virtual void timef()
	{
		int no;
		// The time index stays in 0–3: back from 0 wraps to 3, and next from 3 wraps to 0.
		no = PlayerPrefs.GetInt("time");
		if (BtnType == settingbtns.back)
		{
			if (no > 0)
			{
				no = no - 1;
			}
			else
			{
				no = 3;
			}
			btn_gui.texture = btn_texture[no];
			PlayerPrefs.SetInt("time", no);
		}
		else if (BtnType == settingbtns.next)
		{
			if (no < 3)
			{
				no = no + 1;
			}
			else
			{
				no = 0;
			}
			btn_gui.texture = btn_texture[no];
			PlayerPrefs.SetInt("time", no);
		}
	}
	/// <summary>
	/// Shows the saved state when the screen opens. A missing Music key reads as 0, so the button
	/// shows off and the camera is told music_off.
	/// </summary>
	public virtual void btns_setting()
	{
		if (Btn_Name == btns_name.Music)
		{
			if (PlayerPrefs.GetInt("Music") == 0)
			{
				btn_gui.texture = btn_texture[1];
				GameObject.Find("Main Camera").SendMessage("music_off");
			}
			else
			{
				btn_gui.texture = btn_texture[0];
				GameObject.Find("Main Camera").SendMessage("music_on");
			}
		}
		else if (Btn_Name == btns_name.Sound)
		{
			if (PlayerPrefs.GetInt("sound") == 0)
			{
				btn_gui.texture = btn_texture[1];
			}
			else
			{
				btn_gui.texture = btn_texture[0];
			}
		}
		else if (Btn_Name == btns_name.Difficulty)
		{
			// The stored value is used directly as the texture index, so it must lie within
			// btn_texture's length.
			btn_gui.texture = btn_texture[PlayerPrefs.GetInt("difficulty")];
		}
		else if (Btn_Name == btns_name.time)
		{
			btn_gui.texture = btn_texture[PlayerPrefs.GetInt("time")];
		}
	}
	public virtual bool IsMobile()
	{
		bool stat;
		stat = Application.platform == RuntimePlatform.IPhonePlayer;
		if (!stat)
		{
			stat = Application.platform == RuntimePlatform.Android;
		}
		return stat;
	}
	public virtual void Main()
	{
	}
}
