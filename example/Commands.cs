using System;
using System.Linq;
using System.Text;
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
		Host.RegisterScene("LandingPage", 0, LandingPageScene.Build);
		Host.RegisterScene("BoyWalk", 1, BoyWalkScene.Build);
		Host.RegisterScene("BoyWithBall", 2, BoyWithBallScene.Build);
		Host.RegisterScene("Car", 3, CarScene.Build);
		Host.RegisterScene("CycleCar", 4, CycleCarScene.Build);
		Host.RegisterScene("FinalCar", 5, FinalCarScene.Build);
		Host.RegisterScene("TopDown", 6, TopDownScene.Build);
		Host.RegisterScene("Tweens", 7, TweensScene.Build);
		SceneManager.LoadScene(0);
		Host.Step();
	}

	public static string Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string arg(int i) => words.Length > i ? words[i] : null;
		var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		if (words.Length > 1 && target == null && new[] { "click", "call", "down", "up", "drag" }.Contains(words[0]))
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
				Host.Drag(target, new Vector2(float.Parse(words[2]), float.Parse(words[3])));
				return "";
			case "show":
				return Show();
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
			var m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null)
				continue;
			object[] args = null;
			if (arg != null)
			{
				var type = m.GetParameters()[0].ParameterType;
				args = new[] { type.IsEnum ? Enum.Parse(type, arg) : Convert.ChangeType(arg, type) };
			}
			Host.Send(() => m.Invoke(script, args));
			return "";
		}
		return target.name + " has no public method " + method;
	}

	static string Show()
	{
		var scene = SceneManager.GetActiveScene();
		var text = new StringBuilder("scene " + scene.name + " (" + scene.buildIndex + ")\n");
		foreach (var go in Host.Objects.Where(g => g.activeInHierarchy))
		{
			var scripts = go.GetComponents<MonoBehaviour>().Where(s => s.GetType().Assembly.GetName().Name == "Game").Select(s => s.GetType().Name).ToList();
			var label = go.GetComponent<Text>();
			if (scripts.Count == 0 && (label == null || !label.enabled))
				continue;
			var path = go.name;
			for (var t = go.transform.parent; t != null; t = t.parent)
				path = t.name + "/" + path;
			text.Append(path);
			if (scripts.Count > 0)
				text.Append(" [" + string.Join(", ", scripts) + "]");
			if (label != null && label.enabled)
				text.Append(" \"" + label.text + "\"");
			text.Append('\n');
		}
		text.Append("prefs: " + string.Join(", ", Host.Prefs.Select(p => p.Key + "=" + p.Value)));
		return text.ToString();
	}
}
