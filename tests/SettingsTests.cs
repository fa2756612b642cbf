/*
 * Checks the settings and speaker buttons. Button builds one SettingButton with four blank
 * textures and its own GUI target, then sends Start; Music makes a camera whose AudioSource the
 * music messages reach; Click releases a button and checks its saved pref and which texture it
 * shows. Each test loads a fresh scene first, so unset prefs read 0.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
	private static SettingButton Button(btns_name name, settingbtns type)
	{
		SettingButton button = Scene.Add<SettingButton>(name + " " + type);
		(button.Btn_Name, button.BtnType, button.btn_gui) = (name, type, new GameObject("gui").AddComponent<GUITexture>());
		(button.btn_texture, button.click_BtnSound) = (Scene.Blank(name.ToString(), 4), new AudioClip());
		Scene.Send(button, "Start");
		return button;
	}

	private static AudioSource Music(string camera)
	{
		GameObject gameObject = new GameObject(camera);
		gameObject.AddComponent<camera_music>();
		return gameObject.AddComponent<AudioSource>();
	}

	private static void Click(SettingButton button, string pref, int value, int texture)
	{
		Scene.Send(button, "OnMouseUp");
		Assert.Equal(value, PlayerPrefs.GetInt(pref));
		Assert.Equal(button.btn_texture[texture], button.btn_gui.texture);
	}

	[Fact]
	public void EachButtonShowsTheSavedValueOnStart()
	{
		Scene.Load();
		PlayerPrefs.SetInt("difficulty", 2);
		PlayerPrefs.SetInt("time", 3);
		SettingButton sound = Button(btns_name.Sound, settingbtns.next), difficulty = Button(btns_name.Difficulty, settingbtns.next), time = Button(btns_name.time, settingbtns.next);
		// Sound is unset, so 0, yet texture 1 shows; the sound button's texture index is the
		// opposite of its value, as the clicks in the next test confirm.
		Assert.Equal(sound.btn_texture[1], sound.btn_gui.texture);
		Assert.Equal(difficulty.btn_texture[2], difficulty.btn_gui.texture);
		Assert.Equal(time.btn_texture[3], time.btn_gui.texture);
	}

	[Fact]
	public void SoundTogglesAndDifficultyAndTimeWrapBothWays()
	{
		Scene.Load();
		SettingButton sound = Button(btns_name.Sound, settingbtns.back);
		Click(sound, "sound", 1, 0);
		Click(sound, "sound", 0, 1);
		// Difficulty back from 0 wraps to 2 and next from 2 wraps to 0, three values; time wraps
		// between 0 and 3, four values.
		Click(Button(btns_name.Difficulty, settingbtns.back), "difficulty", 2, 2);
		Click(Button(btns_name.Difficulty, settingbtns.next), "difficulty", 0, 0);
		Click(Button(btns_name.time, settingbtns.back), "time", 3, 3);
		Click(Button(btns_name.time, settingbtns.next), "time", 0, 0);
	}

	[Fact]
	public void MusicButtonStopsAndRestartsTheMainCameraMusic()
	{
		Scene.Load();
		PlayerPrefs.SetInt("Music", 1);
		AudioSource music = Music("Main Camera");
		SettingButton button = Button(btns_name.Music, settingbtns.next);
		// With Music saved as 1, Start alone starts the Main Camera's music.
		Assert.True(music.isPlaying);
		Click(button, "Music", 0, 1);
		Assert.False(music.isPlaying);
		Click(button, "Music", 1, 0);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void SpeakerMutesAndUnmutesSoundAndMusic()
	{
		Scene.Load();
		AudioSource mainMusic = Music("Main Camera"), music = Music("Camera");
		mainMusic.Play();
		music.Play();
		speaker button = Scene.Add<speaker>("speaker");
		(button.guitexture, button.level_tex2d) = (new GameObject("gui").AddComponent<GUITexture>(), Scene.Blank("speaker", 2));
		Scene.Send(button, "Start");
		// Prefs start at 0 here, and the first release still saves sound and Music as 0 and stops
		// both cameras; the second saves both as 1 and restarts both.
		Scene.Send(button, "OnMouseUp");
		Assert.Equal((0, 0, button.level_tex2d[1]), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("Music"), button.guitexture.texture));
		Assert.False(mainMusic.isPlaying || music.isPlaying);
		Scene.Send(button, "OnMouseUp");
		Assert.Equal((1, 1, button.level_tex2d[0]), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("Music"), button.guitexture.texture));
		Assert.True(mainMusic.isPlaying && music.isPlaying);
	}

	[Fact]
	public void HoverClicksOnlyWhileSoundIsOn()
	{
		Scene.Load();
		SettingButton button = Button(btns_name.time, settingbtns.next);
		PlayerPrefs.SetInt("sound", 1);
		Scene.Send(button, "OnMouseEnter");
		PlayerPrefs.SetInt("sound", 0);
		Scene.Send(button, "OnMouseEnter");
		// Only the hover made while sound was 1 played the click.
		Assert.Equal(new[] { button.click_BtnSound }, button.audio.played);
	}
}
