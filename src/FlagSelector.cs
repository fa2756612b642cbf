/*
 * Lets the user pick flag indices 0–9 for the player and the opponent and keeps the two different.
 * Start reads the player's index from PlayerPrefs "playerteam". It then sets the opponent to 0, or
 * to 1 when the player holds 0, and applies the matching flag and uniform textures. Each click
 * steps one side's shared static index up or down according to BtnType, wrapping at the ends and
 * jumping over the other side's index. The new index is then saved to PlayerPrefs and the textures
 * are refreshed. Hovering plays the click sound when "sound" is 1.
 */
using System;
using UnityEngine;
[Serializable]
public class FlagSelector : MonoBehaviour
{
	/// <summary>
	/// Selects which side and direction a click moves; every instance starts as p_up until set in
	/// the Inspector.
	/// </summary>
	public click_state BtnType;
	public GUITexture pup_guitexture;
	public GUITexture pdown_guitexture;
	public GUITexture playerflages_guitexture;
	public GUITexture oppontflages_guitexture;
	/// <summary>
	/// Both texture arrays are indexed by the flag number, so each needs at least ten entries.
	/// </summary>
	public Texture2D[] flages_texture2d;
	public AudioClip click_BtnSound;
	[NonSerialized]
	public static int p_flage_no;
	[NonSerialized]
	public static int op_flage_no;
	public GameObject Player;
	public GameObject Opponent;
	public Texture2D[] uniform_Texture;
	public FlagSelector()
	{
		BtnType = click_state.p_up;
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
		// A missing key reads as 0, so a fresh install puts the player on flag 0 and the opponent
		// on 1.
		p_flage_no = PlayerPrefs.GetInt("playerteam");
		op_flage_no = 0;
		if (p_flage_no == 0)
		{
			op_flage_no = 1;
		}
		PlayerPrefs.SetInt("oppentsteam", op_flage_no);
		playerflages_guitexture.texture = flages_texture2d[p_flage_no];
		oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
		Player.renderer.material.mainTexture = uniform_Texture[p_flage_no];
		Opponent.renderer.material.mainTexture = uniform_Texture[op_flage_no];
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
		if (BtnType == click_state.op_up)
		{
			Debug.Log("up");
			// When the next index belongs to the player it jumps two. For example, p=3 and op=2
			// give op=4, and op=8 with p=9 wraps to 0.
			if (p_flage_no != op_flage_no + 1)
			{
				if (op_flage_no < 9)
				{
					op_flage_no = op_flage_no + 1;
				}
				else if (p_flage_no == 0)
				{
					op_flage_no = 1;
				}
				else
				{
					op_flage_no = 0;
				}
			}
			else if (op_flage_no < 8)
			{
				op_flage_no = op_flage_no + 2;
			}
			else if (p_flage_no == 0)
			{
				op_flage_no = 1;
			}
			else
			{
				op_flage_no = 0;
			}
			PlayerPrefs.SetInt("oppentsteam", op_flage_no);
			oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
			Opponent.renderer.material.mainTexture = uniform_Texture[op_flage_no];
		}
		else if (BtnType == click_state.op_down)
		{
			// Mirror of the up step: p=1 and op=2 give op=0. From op=0 it wraps to 9, or to 8 when
			// the player holds 9.
			if (p_flage_no != op_flage_no - 1)
			{
				if (op_flage_no > 0)
				{
					op_flage_no = op_flage_no - 1;
				}
				else if (p_flage_no == 9)
				{
					op_flage_no = 8;
				}
				else
				{
					op_flage_no = 9;
				}
			}
			else if (op_flage_no > 1)
			{
				op_flage_no = op_flage_no - 2;
			}
			else if (p_flage_no == 9)
			{
				op_flage_no = 8;
			}
			else
			{
				op_flage_no = 9;
			}
			PlayerPrefs.SetInt("oppentsteam", op_flage_no);
			oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
			Opponent.renderer.material.mainTexture = uniform_Texture[op_flage_no];
		}
		else if (BtnType == click_state.p_up)
		{
			// The player's steps mirror the opponent's, skipping the opponent's index.
			if (op_flage_no != p_flage_no + 1)
			{
				if (p_flage_no < 9)
				{
					p_flage_no = p_flage_no + 1;
				}
				else if (op_flage_no == 0)
				{
					p_flage_no = 1;
				}
				else
				{
					p_flage_no = 0;
				}
			}
			else if (p_flage_no < 8)
			{
				// Example: p=4 with op=5 moves the player to 6; from p=8 with op=9 the next branch
				// wraps to 0.
				p_flage_no = p_flage_no + 2;
			}
			else if (op_flage_no == 0)
			{
				p_flage_no = 1;
			}
			else
			{
				p_flage_no = 0;
			}
			// Start reads this key back, and TournamentFlagSelector also loads it as its starting
			// player index.
			PlayerPrefs.SetInt("playerteam", p_flage_no);
			playerflages_guitexture.texture = flages_texture2d[p_flage_no];
			Player.renderer.material.mainTexture = uniform_Texture[p_flage_no];
		}
		else if (BtnType == click_state.p_down)
		{
			if (op_flage_no != p_flage_no - 1)
			{
				if (p_flage_no > 0)
				{
					p_flage_no = p_flage_no - 1;
				}
				else if (op_flage_no == 9)
				{
					p_flage_no = 8;
				}
				else
				{
					p_flage_no = 9;
				}
			}
			else if (p_flage_no > 1)
			{
				p_flage_no = p_flage_no - 2;
			}
			else if (op_flage_no == 9)
			{
				p_flage_no = 8;
			}
			else
			{
				p_flage_no = 9;
			}
			PlayerPrefs.SetInt("playerteam", p_flage_no);
			playerflages_guitexture.texture = flages_texture2d[p_flage_no];
			Player.renderer.material.mainTexture = uniform_Texture[p_flage_no];
		}
	}
	/// <summary>
	/// True only on the iPhone or Android player; every other platform returns false.
	/// </summary>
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
