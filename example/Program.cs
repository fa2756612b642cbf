// The start: does the engine's part for each screen and no more. It loads the scene, creates the
// objects the scene would hold (blank placeholder textures and clips), sets the inspector fields,
// calls Start, then sends hovers, clicks and frames, and prints what a player would see change.
using System;
using System.Linq;
using RacingGameKit;
using UnityEngine;

static class Example
{
	/// <summary>
	/// Each texture is named prefix plus index, e.g. Blank("flag", 3) gives flag0, flag1, flag2;
	/// Object.ToString returns the name, so the printed lines show which one a GUI or material
	/// holds.
	/// </summary>
	static Texture2D[] Blank(string name, int count) =>
		Enumerable.Range(0, count).Select(i => new Texture2D { name = name + i }).ToArray();

	// A button: an object with an AudioSource for its click and the script.
	static T Button<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject button = new GameObject(name);
		// This AudioSource is what the script's audio property finds, and PlayOneShot on it
		// records each clip so Sounds can list it.
		button.AddComponent<AudioSource>();
		return button.AddComponent<T>();
	}

	// A camera with its music and the receiver of the music messages.
	static AudioSource Camera(string name)
	{
		GameObject camera = new GameObject(name);
		// camera_music's music_on and music_off start and stop this object's AudioSource, so
		// isPlaying shows whether this camera's music runs.
		camera.AddComponent<camera_music>();
		AudioSource music = camera.AddComponent<AudioSource>();
		music.clip = new AudioClip { name = "music" };
		return music;
	}

	static GUITexture Gui(string name) => new GameObject(name).AddComponent<GUITexture>();

	/// <summary>
	/// SendMessage calls the method on every MonoBehaviour of the component's object, not just c,
	/// and logs an error when none of them has it.
	/// </summary>
	static void Send(Component c, string message) => c.gameObject.SendMessage(message);

	/// <summary>
	/// The played list is never cleared, so each print shows every clip played on that object since
	/// it was made.
	/// </summary>
	static string Sounds(Component c) => "[" + string.Join(", ", c.audio.played) + "]";

	static void TeamSelect()
	{
		Console.WriteLine("== Team select");
		// LoadLevel empties the scene but leaves PlayerPrefs alone, so prefs written on one screen
		// carry into the next.
		Application.LoadLevel("selectyourteam");
		PlayerPrefs.SetInt("playerteam", 8);
		GUITexture playerFlag = Gui("playerflag"), opponentFlag = Gui("opponentflag");
		GameObject player = new GameObject("Player"), opponent = new GameObject("Opponent");
		player.AddComponent<Renderer>();
		opponent.AddComponent<Renderer>();
		Texture2D[] flags = Blank("flag", 10), uniforms = Blank("uniform", 10);
		// One button per click_state value; the click loop picks them back by (int)state, which
		// holds while the values run 0, 1, 2, ... in order, as GetValues sorts them by value.
		FlagSelector[] buttons = Enum.GetValues<click_state>().Select(state =>
		{
			FlagSelector b = Button<FlagSelector>(state.ToString());
			b.BtnType = state;
			(b.playerflages_guitexture, b.oppontflages_guitexture) = (playerFlag, opponentFlag);
			(b.flages_texture2d, b.uniform_Texture) = (flags, uniforms);
			(b.Player, b.Opponent) = (player, opponent);
			b.click_BtnSound = new AudioClip { name = "click" };
			return b;
		}).ToArray();
		Action show = () => Console.WriteLine("  player " + playerFlag.texture + " " + player.renderer.material.mainTexture
			+ ", opponent " + opponentFlag.texture + " " + opponent.renderer.material.mainTexture
			+ ", playerteam=" + PlayerPrefs.GetInt("playerteam") + " oppentsteam=" + PlayerPrefs.GetInt("oppentsteam"));
		// Start goes out only after every inspector field is set, so each button starts with all
		// its textures and objects in place.
		foreach (FlagSelector b in buttons)
			Send(b, "Start");
		Console.Write("start:");
		show();
		foreach (click_state state in new[] { click_state.p_up, click_state.p_up, click_state.op_up, click_state.op_down, click_state.p_down })
		{
			FlagSelector b = buttons[(int)state];
			Send(b, "OnMouseEnter");
			Send(b, "OnMouseUp");
			Console.Write(state + ": sounds " + Sounds(b));
			show();
		}
	}

	static void Tournament()
	{
		Console.WriteLine("== Tournament");
		Application.LoadLevel("tournament");
		GUITexture flag = Gui("playerflag");
		Texture2D[] flags = Blank("flag", 10);
		// arrows[0] is the next arrow and arrows[1] the back arrow; the clicks below index them
		// that way.
		TournamentFlagSelector[] arrows = new[] { tournament_state.arrow_next, tournament_state.arrow_back }.Select(state =>
		{
			TournamentFlagSelector b = Button<TournamentFlagSelector>(state.ToString());
			(b.BtnType, b.playerflages_guitexture, b.flages_texture2d) = (state, flag, flags);
			(b.click_BtnSound, b.swipeSound) = (new AudioClip { name = "click" }, new AudioClip { name = "swipe" });
			return b;
		}).ToArray();
		tournament_status status = new GameObject("status").AddComponent<tournament_status>();
		foreach (TournamentFlagSelector b in arrows)
			Send(b, "Start");
		// Printed right after Start, so any sound listed here comes from Start alone; sound is
		// still 1 from Main.
		Console.WriteLine("start: " + flag.texture + ", next sounds " + Sounds(arrows[0]) + ", back sounds " + Sounds(arrows[1]));
		// Next twice, then back three times; player_tournament is read back after each release.
		foreach (int i in new[] { 0, 0, 1, 1, 1 })
		{
			Send(arrows[i], "OnMouseUp");
			Console.WriteLine(arrows[i].BtnType + ": " + flag.texture + ", player_tournament=" + PlayerPrefs.GetInt("player_tournament"));
		}
		// Input.GetKeyUp reports only the key set here, so the Update below sees Escape released
		// on Android; clearing it afterwards keeps later frames from seeing it again.
		Application.platform = RuntimePlatform.Android;
		Input.keyUp = KeyCode.Escape;
		Send(status, "Update");
		Input.keyUp = KeyCode.None;
		Console.WriteLine("back key on Android: level " + Application.loadedLevelName);
	}

	static void Settings()
	{
		Console.WriteLine("== Settings");
		Application.LoadLevel("setting");
		// Saved values for Start to show: music on, difficulty 2, time 0; sound is still 1 from
		// Main.
		PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.SetInt("difficulty", 2);
		PlayerPrefs.SetInt("time", 0);
		// Two music cameras; isPlaying on each shows which of them a button started or stopped.
		AudioSource mainMusic = Camera("Main Camera"), music = Camera("Camera");
		var kinds = new[] { (btns_name.Music, settingbtns.next), (btns_name.Sound, settingbtns.next), (btns_name.Difficulty, settingbtns.back),
			(btns_name.Difficulty, settingbtns.next), (btns_name.time, settingbtns.back), (btns_name.time, settingbtns.next) };
		SettingButton[] buttons = kinds.Select(kind =>
		{
			SettingButton b = Button<SettingButton>(kind.Item1 + " " + kind.Item2);
			(b.Btn_Name, b.BtnType, b.btn_gui) = (kind.Item1, kind.Item2, Gui("gui"));
			b.btn_texture = Blank(kind.Item1.ToString().ToLower(), 4);
			b.click_BtnSound = new AudioClip { name = "click" };
			return b;
		}).ToArray();
		speaker speakerButton = Button<speaker>("speaker");
		(speakerButton.guitexture, speakerButton.level_tex2d) = (Gui("speaker"), Blank("speaker", 2));
		speakerButton.click_BtnSound = new AudioClip { name = "click" };
		Action<string> show = what => Console.WriteLine(what + ": " + string.Join(" ", buttons.Select(b => b.btn_gui.texture))
			+ " " + speakerButton.guitexture.texture + ", Music=" + PlayerPrefs.GetInt("Music") + " sound=" + PlayerPrefs.GetInt("sound")
			+ " difficulty=" + PlayerPrefs.GetInt("difficulty") + " time=" + PlayerPrefs.GetInt("time")
			+ ", music playing: Main Camera " + mainMusic.isPlaying + ", Camera " + music.isPlaying);
		foreach (MonoBehaviour b in buttons.Concat<MonoBehaviour>(new[] { speakerButton }))
			Send(b, "Start");
		show("start");
		// -1 is the speaker.
		foreach (int i in new[] { 0, 0, 2, 3, 3, 4, 5, -1, -1, 1, 0 })
		{
			// Indices pick from kinds: 0 Music, 1 Sound, 2 and 3 Difficulty back and next, 4 and 5
			// time back and next; the speaker gets no hover, only the release.
			MonoBehaviour b = i < 0 ? speakerButton : buttons[i];
			if (i >= 0)
				Send(b, "OnMouseEnter");
			Send(b, "OnMouseUp");
			show(b.name + " (sounds " + Sounds(b) + ")");
		}
	}

	static void Race()
	{
		Console.WriteLine("== Race");
		Application.LoadLevel("race");
		GameObject waypoints = new GameObject("Waypoints");
		// Three legs of 100, about 70.71 and 100, so the waypoints span about 270.7.
		Vector3[] path = { new Vector3(0, 0, 0), new Vector3(0, 0, 100), new Vector3(50, 0, 150), new Vector3(150, 0, 150) };
		for (int i = 0; i < path.Length; i++)
		{
			GameObject point = new GameObject(i.ToString());
			point.transform.position = path[i];
			// Parenting keeps the world position, so each child still sits at its path point, and
			// children stay in the order they were added.
			point.transform.parent = waypoints.transform;
		}
		GameObject finish = new GameObject("Finish");
		finish.transform.position = path[path.Length - 1];
		GameObject tracker = new GameObject("RaceManager");
		tracker.AddComponent<SplineInterpolator>();
		Set_Postion standings = tracker.AddComponent<Set_Postion>();
		(standings.Waypoints, standings.FinishPoint, standings.DistancePointDensity) = (waypoints, finish, 20);
		Racer_Detail[] racers = new[] { "Player", "Rival 1", "Rival 2" }.Select(name => new GameObject(name).AddComponent<Racer_Detail>()).ToArray();
		racers[0].gameObject.tag = "Player";
		SmoothFollow chase = new GameObject("Main Camera").AddComponent<SmoothFollow>();
		chase.target = racers[0].transform;
		Send(standings, "Start");
		// Skip(1) drops the container's own Transform, which GetComponentsInChildren lists before
		// those of its children.
		Component[] points = standings.DistanceTransformContainer.GetComponentsInChildren(typeof(Transform)).Skip(1).ToArray();
		Console.WriteLine("distance points: " + points.Length + ", RaceLength=" + standings.RaceLength.ToString("F1"));
		Action<int[]> frame = at =>
		{
			for (int r = 0; r < racers.Length; r++)
			{
				racers[r].transform.position = points[at[r]].transform.position;
				racers[r].transform.localRotation = points[at[r]].transform.rotation;
				// The distance is the summed length of the generated points from the first up to
				// at[r], e.g. at[r] = 2 adds the legs from point 0 to 1 and from 1 to 2.
				racers[r].RacerDistance = Enumerable.Range(0, at[r]).Sum(i => Vector3.Distance(points[i].transform.position, points[i + 1].transform.position));
			}
			Send(standings, "Update");
			Send(chase, "LateUpdate");
			Console.WriteLine("racers at points " + string.Join(", ", at) + ": player's place " + Set_Postion.pos + ", camera at " + chase.transform.position);
		};
		// Distance grows with the point index, so here the player at 4 trails Rival 1 at 8 and
		// leads Rival 2 at 2; in the next frame the player at 12 leads both.
		frame(new[] { 4, 8, 2 });
		frame(new[] { 12, 10, 5 });
	}

	static void Main()
	{
		// Set once before any screen; LoadLevel never clears prefs, so every screen starts with
		// sound on.
		PlayerPrefs.SetInt("sound", 1);
		TeamSelect();
		Tournament();
		Settings();
		Race();
	}
}
