/*
 * Checks the team-select, tournament and back-key scripts by building each screen's objects in a
 * fresh scene, saving prefs before sending Start, then releasing buttons and reading back the
 * prefs and the textures shown. The helpers keep the GUI textures and the player in fields so the
 * assertions in each test can reach them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	private readonly Texture2D[] flags = Scene.Blank("flag", 10), uniforms = Scene.Blank("uniform", 10);
	private GUITexture playerFlag, opponentFlag;
	private GameObject player;

	private FlagSelector[] TeamSelect(int savedTeam)
	{
		Scene.Load();
		PlayerPrefs.SetInt("playerteam", savedTeam);
		(playerFlag, opponentFlag) = (new GameObject("pflag").AddComponent<GUITexture>(), new GameObject("opflag").AddComponent<GUITexture>());
		(player, GameObject opponent) = (new GameObject("Player"), new GameObject("Opponent"));
		player.AddComponent<Renderer>();
		opponent.AddComponent<Renderer>();
		FlagSelector[] buttons = new FlagSelector[4];
		foreach (click_state state in Enum.GetValues<click_state>())
		{
			FlagSelector b = buttons[(int)state] = Scene.Add<FlagSelector>(state.ToString());
			(b.BtnType, b.playerflages_guitexture, b.oppontflages_guitexture) = (state, playerFlag, opponentFlag);
			(b.flages_texture2d, b.uniform_Texture, b.Player, b.Opponent) = (flags, uniforms, player, opponent);
			Scene.Send(b, "Start");
		}
		return buttons;
	}

	/// <summary>
	/// Checks both saved teams, both flags and the player's uniform at once; flags and uniforms are
	/// the arrays TeamSelect hands the buttons, so a team number is the index of the texture
	/// expected.
	/// </summary>
	private void Teams(int p, int op)
	{
		Assert.Equal((p, op), (PlayerPrefs.GetInt("playerteam"), PlayerPrefs.GetInt("oppentsteam")));
		Assert.Equal((flags[p], flags[op]), (playerFlag.texture, opponentFlag.texture));
		Assert.Equal(uniforms[p], player.renderer.material.mainTexture);
	}

	[Fact]
	public void TeamSelectStartsFromTheSavedTeamAndNeverTheSame()
	{
		// Saved team 5 leaves the opponent at 0, but saved team 0 pushes it to 1, so the two never
		// match.
		TeamSelect(5);
		Teams(5, 0);
		TeamSelect(0);
		Teams(0, 1);
	}

	[Fact]
	public void PlayerStepsSkipTheOpponentAndWrap()
	{
		FlagSelector[] buttons = TeamSelect(0);
		// From player 0 and opponent 1: up skips 1 to reach 2, down returns to 0, down again wraps
		// to 9, and up wraps back to 0.
		foreach ((click_state click, int p) in new[] { (click_state.p_up, 2), (click_state.p_down, 0), (click_state.p_down, 9), (click_state.p_up, 0) })
		{
			Scene.Send(buttons[(int)click], "OnMouseUp");
			Teams(p, 1);
		}
	}

	[Fact]
	public void OpponentStepsSkipThePlayerAndWrap()
	{
		FlagSelector[] buttons = TeamSelect(0);
		// From opponent 1 and player 0: down wraps to 9, up wraps past 9 and skips 0 to reach 1,
		// then up again gives 2.
		foreach ((click_state click, int op) in new[] { (click_state.op_down, 9), (click_state.op_up, 1), (click_state.op_up, 2) })
		{
			Scene.Send(buttons[(int)click], "OnMouseUp");
			Assert.Equal(op, PlayerPrefs.GetInt("oppentsteam"));
			Assert.Equal(flags[op], opponentFlag.texture);
		}
	}

	private TournamentFlagSelector[] Tournament(int sound)
	{
		Scene.Load();
		PlayerPrefs.SetInt("sound", sound);
		PlayerPrefs.SetInt("playerteam", 9);
		playerFlag = new GameObject("pflag").AddComponent<GUITexture>();
		TournamentFlagSelector[] arrows = { Scene.Add<TournamentFlagSelector>("next"), Scene.Add<TournamentFlagSelector>("back") };
		// arrows[0] keeps the enum's zero value, which the asserts treat as the next arrow.
		arrows[1].BtnType = tournament_state.arrow_back;
		foreach (TournamentFlagSelector b in arrows)
		{
			(b.playerflages_guitexture, b.flages_texture2d, b.swipeSound) = (playerFlag, flags, new AudioClip { name = "swipe" });
			Scene.Send(b, "Start");
		}
		return arrows;
	}

	[Fact]
	public void TournamentArrowsWrapAndSaveAndOnlyNextSwipes()
	{
		TournamentFlagSelector[] arrows = Tournament(1);
		Assert.Equal(flags[9], playerFlag.texture);
		Assert.Equal(new[] { "swipe" }, arrows[0].audio.played.Select(c => c.name));
		Assert.Empty(arrows[1].audio.played);
		// Next from the saved 9 wraps to 0, then back from 0 wraps to 9.
		foreach ((int arrow, int team) in new[] { (0, 0), (1, 9) })
		{
			Scene.Send(arrows[arrow], "OnMouseUp");
			Assert.Equal(team, PlayerPrefs.GetInt("player_tournament"));
			Assert.Equal(flags[team], playerFlag.texture);
		}
		// With sound 0, Start plays no swipe.
		Assert.Empty(Tournament(0)[0].audio.played);
	}

	[Fact]
	public void BackKeyLoadsTeamSelectOnAndroidOnly()
	{
		Scene.Load();
		tournament_status status = Scene.Add<tournament_status>("status");
		// Load left the platform on LinuxPlayer, so the first Update with Escape released keeps
		// the level; only after switching to Android does it load team select.
		Input.keyUp = KeyCode.Escape;
		Scene.Send(status, "Update");
		Assert.Equal("test", Application.loadedLevelName);
		Application.platform = RuntimePlatform.Android;
		Scene.Send(status, "Update");
		Assert.Equal("selectyourteam", Application.loadedLevelName);
	}
}
