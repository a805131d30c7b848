using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start, playing the engine's part: builds the scene, then turns each typed command into the
/// player's clicks and driving, runs a frame and prints the screen.
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.isMobilePlatform = true;
		if (args.Contains("nextcar"))
			Scene.BuildNextCar();
		else
			Scene.Build();
		Engine.Frame(0);
		Console.Write(Show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			Run(line);
			Console.Write(Show());
		}
		Engine.Quit();
	}

	/// <summary>Carries out one command, then runs one frame of 0 s.</summary>
	public static void Run(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.FirstOrDefault();
		string name = string.Join(" ", words.Skip(1).SkipLast(verb == "move" ? 2 : 0));
		float number = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
		GameObject target = Find(name);
		if (verb == "click" && target == null)
			GUI.clicked = name;
		else if (verb == "click" && target.GetComponent<Button>() != null)
			target.GetComponent<Button>().onClick.Invoke();
		else if (verb == "click")
			target.SendMessage("OnClick");
		else if (verb == "drive")
			Input.axes["Vertical"] = number;
		else if (verb == "move" && target != null)
			target.transform.position = new Vector3(float.Parse(words[^2], CultureInfo.InvariantCulture), 0, number);
		else if (verb == "collide" && target != null)
			target.SendMessage("OnCollisionEnter");
		else if (verb == "wait")
			for (int i = (int)Math.Round(number * 10); i > 0; i--)
				Engine.Frame(0.1f);
		else
			Console.WriteLine("Commands: click NAME, drive V, move NAME X Z, collide NAME, wait S (NAME#2 for the second NAME)");
		Engine.Frame(0);
	}

	/// <summary>The active object so named; NAME#2 for the second of that name.</summary>
	public static GameObject Find(string name) {
		string[] parts = name.Split('#');
		int skip = parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0;
		return Active().Select(pair => pair.obj).Where(obj => obj.name == parts[0]).Skip(skip).FirstOrDefault();
	}

	static IEnumerable<(GameObject obj, int depth)> Active(GameObject obj = null, int depth = 0) {
		if (obj == null)
			return Engine.roots.ToList().SelectMany(root => Active(root, 0));
		if (!obj.activeSelf)
			return Enumerable.Empty<(GameObject, int)>();
		return new[] { (obj, depth) }.Concat(obj.transform.Cast<Transform>().SelectMany(child => Active(child.gameObject, depth + 1)));
	}

	/// <summary>Each active object that shows something, indented by depth.</summary>
	public static string Show() {
		var screen = new StringBuilder();
		foreach (var (obj, depth) in Active()) {
			string shown = obj.GetComponent<Button>() != null ? "[" + obj.name + "]"
				: obj.GetComponent<Text>() is Text text ? obj.name + ": " + text.text
				: obj.GetComponent<Image>() is Image image ? obj.name + (image.sprite != null ? " <" + image.sprite.name + ">" : "") + " x" + obj.transform.localScale.x
				: obj.GetComponent<Slider>() is Slider slider ? obj.name + " = " + slider.value.ToString("0.00")
				: obj.GetComponent<Renderer>() is Renderer renderer ? obj.name + " <" + renderer.sharedMaterial.name + ">"
				: null;
			if (shown != null)
				screen.Append(' ', depth * 2).AppendLine(shown);
		}
		return screen.AppendLine("--").ToString();
	}
}
