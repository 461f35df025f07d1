// The console host: does the engine's part for the game's scripts. It lays out each scene in code
// (Scenes), runs frames and takes typed commands, one a line; the log goes to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine state is static and shared. Building a Runner wipes the objects, prefs, input and time
/// scale left by any earlier Runner, so only one run is meaningful at a time.
/// </summary>
public class Runner {

	public Runner (TextWriter output) {
		Engine.Reset(output);
		Engine.sceneBuilder = Scenes.Build;
		// The command only sets the pending level. The empty frame that follows then builds scene
		// 1 at its end, so the menu's scripts get Start on the first frame of the next command.
		Run("load 1");
	}

	public static void Main (string[] args) {
		// With a file argument, commands are read from that script; without one, they come from
		// standard input.
		new Runner(Console.Out).RunAll(args.Length > 0 ? File.OpenText(args[0]) : Console.In);
	}

	public void RunAll (TextReader input) {
		// The loop ends at end of input, or once Application.Quit has set Engine.quit.
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null) Run(line);
	}

	public void Run (string line) {
		// Everything from the first '#' on is dropped, so "tap Play # go" becomes "tap Play", and
		// a line that is only a comment is skipped.
		line = line.Split('#')[0].Trim();
		if (line == "") return;
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// This is the text after the command word, for arguments that hold spaces: "show Main
		// Camera" gives "Main Camera".
		string rest = line.Substring(words[0].Length).Trim();
		// A missing word, a bad number or an unknown object throws here and is logged as one
		// "error:" line; the next command still runs.
		try {
			switch (words[0]) {
			case "load": Application.LoadLevel(int.Parse(words[1])); Engine.Frame(); break;
			case "platform": Application.platform = Enum.Parse<RuntimePlatform>(words[1]); break;
			// Frames are counted, not game seconds, so at timeScale 0.5 "wait 1" still runs 50
			// frames but covers only 0.5 game seconds.
			case "wait": for (int i = Frames(words[1]); i > 0; i--) Engine.Frame(); break;
			case "tap": Press(words.Skip(1), 1); break;
			// "hold 0.5 A" takes 25 frames. The floor of 1 keeps even "hold 0" a Began-then-Ended
			// press.
			case "hold": Press(words.Skip(2), Math.Max(1, Frames(words[1]))); break;
			case "send": Send(rest); break;
			case "axis": Input.axes[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture); break;
			case "show": Show(Find(rest)); break;
			// Settings print in key order because the store is sorted.
			case "prefs": foreach (var p in PlayerPrefs.prefs) Engine.Log(p.Key + "=" + p.Value); break;
			default: Engine.Log("error: unknown command " + words[0]); break;
			}
		} catch (Exception e) {
			Engine.Log("error: " + e.Message);
		}
	}

	/// <summary>
	/// Seconds divide by the 0.02 s frame and round: "1.5" gives 75. Math.Round goes to even, so
	/// "0.01" (0.5 frames) gives 0.
	/// </summary>
	static int Frames (string seconds) {
		return (int) Math.Round(double.Parse(seconds, CultureInfo.InvariantCulture) / 0.02);
	}

	public static GameObject Find (string name) {
		// Named ignores active state, so inactive objects can also be shown, pressed or sent to.
		return Scenes.Named(name) ?? throw new ArgumentException("no object " + name);
	}

	/// <summary>
	/// "Gas@5,-3" with Gas at (700, 80) gives (705, 77). The offset needs two comma-separated
	/// numbers, and z is dropped.
	/// </summary>
	static Vector2 Point (string target) {
		string[] parts = target.Split('@');
		Vector3 p = Find(parts[0]).transform.position;
		if (parts.Length > 1) {
			float[] d = parts[1].Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			p = p + new Vector3(d[0], d[1], 0);
		}
		return new Vector2(p.x, p.y);
	}

	/// <summary>
	/// Runs frames + 1 engine frames with every target touched at once: Began, then Stationary,
	/// then Ended. A tap (frames = 1) is Began then Ended. A quit stops early, and the touches are
	/// cleared either way.
	/// </summary>
	static void Press (IEnumerable<string> targets, int frames) {
		var points = targets.Select(Point).ToList();
		for (int i = 0; i <= frames && !Engine.quit; i++) {
			var phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : TouchPhase.Stationary;
			Input.touches = points.Select(p => new Touch { position = p, phase = phase }).ToList();
			Engine.Frame();
		}
		Input.touches.Clear();
	}

	static void Send (string rest) {
		int value;
		object argument = null;
		// Only a trailing whole number becomes the argument: "Max.Hit 3" sends 3 to Hit, while
		// "Max.Hit x" has no argument and the method name stays "Hit x".
		int space = rest.LastIndexOf(' ');
		if (space > 0 && int.TryParse(rest.Substring(space + 1), out value)) {
			argument = value;
			rest = rest.Substring(0, space);
		}
		// The last dot splits object from method, so object names may hold dots. A target with no
		// dot throws and is logged.
		int dot = rest.LastIndexOf('.');
		var target = Find(rest.Substring(0, dot));
		// The message is delivered inside one frame, after new scripts' Start and before Update.
		Engine.Frame(() => target.SendMessage(rest.Substring(dot + 1), argument));
	}

	static void Show (GameObject g) {
		Vector3 p = g.transform.position;
		// active reports live, so a child of an inactive parent shows false. Coordinates use one
		// decimal in invariant culture.
		string line = FormattableString.Invariant($"{g.name} active={g.live} pos=({p.x:F1}, {p.y:F1}, {p.z:F1})");
		var text = g.GetComponent<Text>();
		if (text != null) line += " text=\"" + text.text + "\"";
		var renderer = g.GetComponent<SpriteRenderer>();
		var image = g.GetComponent<Image>();
		// A SpriteRenderer's sprite takes precedence over an Image's.
		Sprite sprite = renderer != null ? renderer.sprite : image != null ? image.sprite : null;
		if (sprite != null) line += " sprite=" + sprite.name;
		if (g.animation != null && g.animation.isPlaying) line += " clip=" + g.animation.clip;
		var off = g.components.OfType<Behaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name).ToList();
		if (off.Count > 0) line += " off=" + string.Join(",", off);
		Engine.Log(line);
	}
}
