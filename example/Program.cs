// The example host: plays Unity's part for the game's scripts on the engine stand-in. It loads the
// level, reads one command a line from standard input, feeds the engine the touches, keys and
// contacts, and prints the log and each on-screen text that changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Besides the engine's own state, the host keeps only printedTexts, and PrintChangedTexts replaces
/// it after every command so each printout shows differences only.
/// </summary>
static class Program
{
	/// <summary>
	/// Each frame the host runs lasts one sixtieth of a second, so "wait 0.5" runs Math.Round(0.5 /
	/// (1/60f)) = 30 frames.
	/// </summary>
	const float FrameSeconds = 1 / 60f;
	static readonly Dictionary<string, string> printedTexts = new Dictionary<string, string>();

	static void Main()
	{
		// With the invariant culture, printed floats use a dot, matching how the wait and axis
		// numbers are parsed.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Registering first gives the level an index in Application, and one frame runs before the
		// first printout so every running script's Start has already set its texts.
		Engine.RegisterLevel("Game", Scene.Build);
		Engine.Load("Game");
		Engine.Frame(FrameSeconds);
		PrintChangedTexts();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			Run(words);
			PrintChangedTexts();
		}
	}

	static void Run(string[] words)
	{
		float number = 0;
		// The key joins the command word with its argument count, so "tap" with no name, or with
		// two names, falls to default; "axis Horizontal 1" becomes "axis 2".
		switch (words[0] + " " + (words.Length - 1))
		{
			// A number that fails to parse skips this case and reaches default, which prints
			// unknown command.
			case "wait 1" when float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number):
				// The frame count is rounded: 0.01 seconds gives Math.Round(0.6) = 1 frame, and
				// 0.005 gives Math.Round(0.3) = 0.
				for (var frame = 0; frame < Math.Round(number / FrameSeconds); frame++)
					Engine.Frame(FrameSeconds);
				break;
			case "tap 1":
				// Find has already printed unknown name when nothing matches, while an object with
				// no GUITexture is skipped without a message.
				var button = Find(words[1])?.GetComponent<GUITexture>();
				if (button == null)
					break;
				// The touch begins and ends at the button's centre in two separate frames, so
				// scripts see Began and then Ended; for a button at column 0, row 0 the centre is
				// (50, 50).
				Input.SetTouches(new Touch { phase = TouchPhase.Began, position = button.pixelInset.center });
				Engine.Frame(FrameSeconds);
				Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = button.pixelInset.center });
				Engine.Frame(FrameSeconds);
				Input.SetTouches();
				break;
			case "hold 1":
				// hold and release run no frame, so GetKeyDown or GetKeyUp sees the change only in
				// the next frame that some later command runs.
				Input.SetKey(words[1], true);
				break;
			case "release 1":
				Input.SetKey(words[1], false);
				break;
			case "press 1":
				Input.SetKey(words[1], true);
				Engine.Frame(FrameSeconds);
				Input.SetKey(words[1], false);
				break;
			case "axis 2" when float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number):
				Input.SetAxis(words[1], number);
				break;
			case "enter 2":
				Contact("OnTriggerEnter", words[1], words[2]);
				break;
			case "leave 2":
				Contact("OnTriggerExit", words[1], words[2]);
				break;
			case "hit 2":
				Contact("OnCollisionEnter", words[1], words[2]);
				break;
			case "show 1":
				Show(words[1]);
				break;
			case "screen 0":
				PrintScreen();
				break;
			default:
				Console.WriteLine("unknown command: " + string.Join(" ", words));
				break;
		}
	}

	/// <summary>The object that a field of that name holds, else the first object of that name.</summary>
	static GameObject Find(string name)
	{
		// A field-name entry is used only while its object is still among the engine's objects;
		// otherwise the search falls back to the first live object with that name.
		var found = Scene.Named.TryGetValue(name, out var named) && Engine.Objects.Contains(named) ? named : Engine.Objects.FirstOrDefault(o => o.name == name);
		if (found == null)
			Console.WriteLine("unknown name: " + name);
		return found;
	}

	/// <summary>Delivers a trigger or collision message to both objects, as Unity does, unless either is hidden.</summary>
	static void Contact(string message, string first, string second)
	{
		var a = Find(first);
		var b = Find(second);
		if (a == null || b == null)
			return;
		// The collider may sit on a child, and whichever is found is what the other side's trigger
		// message receives.
		var aCollider = a.GetComponentInChildren<Collider>();
		var bCollider = b.GetComponentInChildren<Collider>();
		// Both objects are checked before any message goes out, so one hidden side stops the whole
		// contact.
		foreach (var (name, obj, collider) in new[] { (first, a, aCollider), (second, b, bCollider) })
		{
			if (!obj.activeInHierarchy || collider == null || !collider.enabled)
			{
				Console.WriteLine("not sent: " + name + " is hidden");
				return;
			}
		}
		// Collisions hand each side a Collision naming the other object, while triggers hand over
		// the other side's collider; in both cases b hears first.
		if (message == "OnCollisionEnter")
		{
			b.SendMessage(message, new Collision(a));
			a.SendMessage(message, new Collision(b));
		}
		else
		{
			b.SendMessage(message, aCollider);
			a.SendMessage(message, bCollider);
		}
	}

	static void Show(string name)
	{
		var shown = Find(name);
		if (shown == null)
			return;
		var place = shown.transform;
		Console.WriteLine(shown.name + ": " + (shown.activeInHierarchy ? "shown" : "hidden") + ", tag " + shown.tag + ", position " + place.position
			+ ", rotation " + place.rotation + ", parent " + (place.parent?.name ?? "none"));
		// Transform is left out because its position, rotation and parent are already on the line
		// above.
		foreach (var component in shown.GetComponents<Component>().Where(c => !(c is Transform)))
			Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", Members(component)));
	}

	/// <summary>A component's public fields and properties, statics included, down to those that every component has.</summary>
	static IEnumerable<string> Members(Component component)
	{
		const BindingFlags declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		// The walk goes from the concrete type up to Component, which is not included, and
		// DeclaredOnly keeps inherited members from being listed twice; for a BoxCollider,
		// Collider's size is listed on the second step.
		for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
		{
			foreach (var field in type.GetFields(declared))
				yield return field.Name + "=" + Format(field.GetValue(component));
			// Indexers are skipped because GetValue without index arguments can't read them.
			foreach (var property in type.GetProperties(declared).Where(p => p.GetIndexParameters().Length == 0))
				yield return property.Name + "=" + Format(property.GetValue(component));
		}
	}

	static string Format(object value)
	{
		switch (value)
		{
			case null:
				return "null";
			// Order matters here: string and IDictionary must come before IEnumerable, since both
			// are enumerable too.
			case UnityEngine.Object named:
				return named.name;
			case AnimationState state:
				return "speed " + Format(state.speed);
			case string text:
				return "\"" + text.Replace("\n", "\\n") + "\"";
			case IDictionary map:
				return "{" + string.Join(", ", map.Keys.Cast<object>().Select(key => key + ": " + Format(map[key]))) + "}";
			case IEnumerable list:
				return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
			default:
				// Numbers and other values are written in the invariant culture.
				return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// A Text counts only if the component is enabled and its object is active through every
	/// parent.
	/// </summary>
	static IEnumerable<Text> ShownTexts() => Engine.Objects.SelectMany(o => o.GetComponents<Text>()).Where(t => t.enabled && t.gameObject.activeInHierarchy);

	static void PrintScreen()
	{
		foreach (var text in ShownTexts())
			Console.WriteLine(text.name + ": " + text.text.Replace("\n", " "));
		var buttons = Engine.Objects.SelectMany(o => o.GetComponents<GUITexture>()).Where(b => b.enabled && b.gameObject.activeInHierarchy);
		Console.WriteLine("buttons: " + string.Join(", ", buttons.Select(b => b.name)));
		Console.WriteLine("timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause + ", quality " + QualitySettings.GetQualityLevel()
			+ ", level " + Application.loadedLevel + " " + Application.loadedLevelName);
	}

	/// <summary>Prints each text that appeared, changed or went away since the last command.</summary>
	static void PrintChangedTexts()
	{
		// ToDictionary needs every shown Text to have its own name, because a repeated name
		// throws.
		var now = ShownTexts().ToDictionary(t => t.name, t => t.text.Replace("\n", " "));
		// The union also covers texts that went away: CoinsText printed as "0" and now hidden
		// gives text null and prints "CoinsText: (hidden)".
		foreach (var name in now.Keys.Union(printedTexts.Keys).ToList())
		{
			now.TryGetValue(name, out var text);
			printedTexts.TryGetValue(name, out var before);
			if (text != before)
				Console.WriteLine(name + ": " + (text ?? "(hidden)"));
		}
		printedTexts.Clear();
		foreach (var pair in now)
			printedTexts[pair.Key] = pair.Value;
	}
}
