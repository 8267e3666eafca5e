/*
 * Drives the game from typed text. Start resets Host, registers eight scene builders under build
 * indices 0 to 7, loads scene 0 and advances one step. Run then turns each line into a Host
 * action: the first word picks the command and the second names an active object where one is
 * needed. Success returns an empty string and failure returns a message. Object actions go through
 * Host.Send, touch gestures are fed one frame per Host.Step through Touches, and the two Show
 * overloads read scene state back as text built from Path and Scripts.
 */
using System;
using System.Linq;
using System.Text;
using Assets.UltimateIsometricToolkit.Scripts.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The Unity player's part: registers the scenes in build order and turns a user's typed lines into input.
public static class Commands
{
	public static void Start(string dataPath = null)
	{
		Host.Reset();
		if (dataPath != null)
			Host.SetDataPath(dataPath);
		// The number is the build index, so LoadScene(0) below opens LandingPage.
		Host.RegisterScene("LandingPage", 0, LandingPageScene.Build);
		Host.RegisterScene("BoyWalk", 1, BoyWalkScene.Build);
		Host.RegisterScene("BoyWithBall", 2, BoyWithBallScene.Build);
		Host.RegisterScene("Car", 3, CarScene.Build);
		Host.RegisterScene("CycleCar", 4, CycleCarScene.Build);
		Host.RegisterScene("FinalCar", 5, FinalCarScene.Build);
		Host.RegisterScene("TopDown", 6, TopDownScene.Build);
		Host.RegisterScene("Tweens", 7, TweensScene.Build);
		SceneManager.LoadScene(0);
		// As with the load command, a Host.Step follows the load, so the scene has stepped once
		// before the first command arrives.
		Host.Step();
	}

	public static string Run(string line)
	{
		// Runs of spaces give no empty words, so a blank or all-space line returns "" before any
		// lookup.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		// arg yields null past the last word, which Call reads as a call with no argument.
		string arg(int i) => words.Length > i ? words[i] : null;
		// GameObject.Find returns only active objects, so an inactive object counts as missing.
		var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		// Only the object commands fail early here; press, release, load and show read words[1] as
		// a key, scene or object name instead.
		if (words.Length > 1 && target == null && new[] { "click", "call", "down", "up", "drag", "slide" }.Contains(words[0]))
			return "no active object " + words[1];
		switch (words[0])
		{
			case "load":
				SceneManager.LoadScene(words[1]);
				Host.Step();
				return "";
			case "wait":
				Host.Run(float.Parse(words[1]));
				return "";
			case "click":
				return Host.Click(target) ? "" : words[1] + " has no usable button or toggle";
			case "call":
				return Call(target, words[2], arg(3));
			case "press":
				// Key names are KeyCode member names, and press and release are separate commands
				// so a key can stay held across a wait.
				Host.Press(Enum.Parse<KeyCode>(words[1]));
				return "";
			case "release":
				Host.Release(Enum.Parse<KeyCode>(words[1]));
				return "";
			case "down":
				Host.PointerDown(target);
				return "";
			case "up":
				Host.PointerUp(target);
				return "";
			case "drag":
				// Numbers after the object name are read in pairs: "drag Piece3 300 1200" gives
				// the single point (300, 1200), and the integer division drops an odd trailing
				// number.
				Host.Drag(target, Enumerable.Range(0, (words.Length - 2) / 2).Select(i => new Vector2(float.Parse(words[2 + 2 * i]), float.Parse(words[3 + 2 * i]))).ToArray());
				return "";
			case "swipe":
				Swipe(new Vector2(float.Parse(words[1]), float.Parse(words[2])), new Vector2(float.Parse(words[3]), float.Parse(words[4])));
				return "";
			case "pinch":
				Pinch(float.Parse(words[1]));
				return "";
			case "slide":
				// Only an interactable Slider accepts a value, and the assignment runs inside
				// Host.Send.
				var slider = target.GetComponent<Slider>();
				if (slider == null || !slider.interactable)
					return words[1] + " has no usable slider";
				Host.Send(() => slider.value = float.Parse(words[2]));
				return "";
			case "show":
				// Words after show are rejoined with single spaces, so a name containing spaces is
				// matched whole; a bare show lists the active scene instead.
				return words.Length > 1 ? Show(string.Join(" ", words.Skip(1))) : Show();
			case "quit":
				Application.Quit();
				return "";
			default:
				return "unknown command " + words[0];
		}
	}

	static string Call(GameObject target, string method, string arg)
	{
		foreach (var script in target.GetComponents<MonoBehaviour>())
		{
			// Scripts are tried in component order, and the first public method with the name and
			// the right parameter count (0 or 1) wins.
			var m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null)
				continue;
			object[] args = null;
			if (arg != null)
			{
				var type = m.GetParameters()[0].ParameterType;
				// The text argument becomes the parameter type: enums by member name, anything
				// else through Convert.ChangeType, so "5" becomes 5 for an int parameter.
				args = new[] { type.IsEnum ? Enum.Parse(type, arg) : Convert.ChangeType(arg, type) };
			}
			Host.Send(() => m.Invoke(script, args));
			return "";
		}
		return target.name + " has no public method " + method;
	}

	static Touch Finger(Vector2 at, TouchPhase phase, Vector2 moved = default(Vector2))
	{
		return new Touch { position = at, deltaPosition = moved, phase = phase };
	}

	// One finger down at from, moved to to, lifted: three frames of touches as a screen reports them.
	static void Swipe(Vector2 from, Vector2 to)
	{
		Touches(new[] { Finger(from, TouchPhase.Began) }, new[] { Finger(to, TouchPhase.Moved, to - from) }, new[] { Finger(to, TouchPhase.Ended) });
	}

	// Two fingers 600 pixels apart across the middle of the screen move that many pixels closer (apart when negative).
	static void Pinch(float pixels)
	{
		var middle = new Vector2(Screen.width / 2f, Screen.height / 2f);
		// Fingers start 300 pixels either side of the middle and each moves pixels/2 inward: pinch
		// 200 on a 1080-wide screen moves them from x 240 and 840 to 340 and 740.
		Vector2 gap = new Vector2(300, 0), step = new Vector2(pixels / 2, 0);
		Vector2 a = middle - gap, b = middle + gap;
		Touches(new[] { Finger(a, TouchPhase.Began), Finger(b, TouchPhase.Began) },
			new[] { Finger(a + step, TouchPhase.Moved, step), Finger(b - step, TouchPhase.Moved, step * -1) },
			new[] { Finger(a + step, TouchPhase.Ended), Finger(b - step, TouchPhase.Ended) });
	}

	static void Touches(params Touch[][] frames)
	{
		foreach (var touches in frames)
		{
			// Each frame's touches are set and one step runs, so the game sees Began, Moved and
			// Ended on three consecutive steps.
			Host.SetTouches(touches);
			Host.Step();
		}
	}

	static string Show()
	{
		var scene = SceneManager.GetActiveScene();
		var text = new StringBuilder("scene " + scene.name + " (" + scene.buildIndex + ")\n");
		// Of the active objects, only those with a Game-assembly script or an enabled Text are
		// listed.
		foreach (var go in Host.Objects.Where(g => g.activeInHierarchy))
		{
			var scripts = Scripts(go);
			var label = go.GetComponent<Text>();
			if (scripts == "" && (label == null || !label.enabled))
				continue;
			text.Append(Path(go) + scripts);
			if (label != null && label.enabled)
				text.Append(" \"" + label.text + "\"");
			text.Append('\n');
		}
		// Stored prefs close the listing as key=value pairs on one line.
		text.Append("prefs: " + string.Join(", ", Host.Prefs.Select(p => p.Key + "=" + p.Value)));
		return text.ToString();
	}

	// One object, active or not, as the player would see and hear it.
	static string Show(string name)
	{
		var text = new StringBuilder();
		foreach (var go in Host.Objects.Where(g => g.name == name))
		{
			var t = go.transform;
			var iso = go.GetComponent<IsoTransform>();
			// The position is the iso position when an IsoTransform is present, otherwise the
			// Unity world position.
			text.Append(Path(go) + Scripts(go) + (go.activeInHierarchy ? " active" : " hidden") + " position " + (iso != null ? iso.Position : t.position) + " rotation " + t.eulerAngles + " scale " + t.localScale);
			var image = go.GetComponent<Image>();
			var renderer = go.GetComponent<SpriteRenderer>();
			// An Image's sprite takes precedence over a SpriteRenderer's.
			var sprite = image != null ? image.sprite : renderer != null ? renderer.sprite : null;
			if (sprite != null)
				text.Append(" sprite " + sprite.name);
			var label = go.GetComponent<Text>();
			if (label != null && label.enabled)
				text.Append(" \"" + label.text + "\"");
			var slider = go.GetComponent<Slider>();
			if (slider != null)
				text.Append(" value " + slider.value);
			var camera = go.GetComponent<Camera>();
			if (camera != null)
				text.Append(" size " + camera.orthographicSize);
			foreach (var sound in go.GetComponents<AudioSource>())
				text.Append(" sound " + ((sound.lastPlayed ?? sound.clip)?.name ?? "none") + (sound.isPlaying ? " playing" : sound.paused ? " paused" : " stopped"));
			text.Append('\n');
		}
		// Objects sharing the name get one line each; when none match, the message is returned
		// instead, and the trailing newline is trimmed.
		return text.Length > 0 ? text.ToString().TrimEnd() : "no object " + name;
	}

	static string Path(GameObject go)
	{
		var path = go.name;
		// Prefixes each ancestor's name root first, so a root object's path is just its name.
		for (var t = go.transform.parent; t != null; t = t.parent)
			path = t.name + "/" + path;
		return path;
	}

	static string Scripts(GameObject go)
	{
		// Keeps only scripts from the assembly named Game, which leaves Unity's own components
		// such as Text or Slider out of the list.
		var names = go.GetComponents<MonoBehaviour>().Where(s => s.GetType().Assembly.GetName().Name == "Game").Select(s => s.GetType().Name).ToList();
		return names.Count > 0 ? " [" + string.Join(", ", names) + "]" : "";
	}
}
