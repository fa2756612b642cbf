/*
 * Arrow button on the tournament team screen. Start loads both team indices from PlayerPrefs into
 * statics shared by all instances and shows the player's flag. Only arrow_next plays the swipe
 * sound when "sound" is 1. A click on arrow_next or arrow_back steps the player index through 0–9
 * with wrap-around and saves it under "player_tournament", not the "playerteam" key that Start
 * reads. Play and back roles do nothing on click.
 */
using System;
using UnityEngine;
[Serializable]
public class TournamentFlagSelector : MonoBehaviour
{
	public tournament_state BtnType;
	public GUITexture pup_guitexture;
	public GUITexture pdown_guitexture;
	public GUITexture playerflages_guitexture;
	public GUITexture oppontflages_guitexture;
	public Texture2D[] flages_texture2d;
	public GUITexture tounament_gui;
	public Texture2D[] tounament_text;
	public AudioClip click_BtnSound;
	public AudioClip swipeSound;
	public GameObject loading;
	public GameObject gameobject;
	[NonSerialized]
	public static int p_flage_no;
	[NonSerialized]
	public static int op_flage_no;
	public TournamentFlagSelector()
	{
		BtnType = tournament_state.arrow_next;
	}
	public virtual void btn_sound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			this.audio.PlayOneShot(click_BtnSound);
		}
	}
	public virtual void swipe_sound()
	{
		// Limited to arrow_next so the back arrow on the same screen does not play the swipe as
		// well.
		if (BtnType == tournament_state.arrow_next && PlayerPrefs.GetInt("sound") == 1)
		{
			this.audio.PlayOneShot(swipeSound);
		}
	}
	public virtual void Start()
	{
		swipe_sound();
		p_flage_no = PlayerPrefs.GetInt("playerteam");
		op_flage_no = PlayerPrefs.GetInt("oppentsteam");
		playerflages_guitexture.texture = flages_texture2d[p_flage_no];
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
		if (BtnType == tournament_state.arrow_next)
		{
			Debug.Log("up");
			// Wraps both ways: 9 steps next to 0, and 0 steps back to 9.
			if (p_flage_no < 9)
			{
				p_flage_no = p_flage_no + 1;
			}
			else
			{
				p_flage_no = 0;
			}
			PlayerPrefs.SetInt("player_tournament", p_flage_no);
			playerflages_guitexture.texture = flages_texture2d[p_flage_no];
		}
		else if (BtnType == tournament_state.arrow_back)
		{
			if (p_flage_no > 0)
			{
				p_flage_no = p_flage_no - 1;
			}
			else
			{
				p_flage_no = 9;
			}
			PlayerPrefs.SetInt("player_tournament", p_flage_no);
			playerflages_guitexture.texture = flages_texture2d[p_flage_no];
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
