// The start: opens a scene of the build order and runs the game's scripts from typed commands,
// one a line, printing what the game does.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Install();
		// With no argument the splash scene (build index 0) opens; a name that is not in
		// Scenes.Names maps to -1, which Host.Open reports as not in the build settings and then
		// skips.
		Host.Open(Scene(args.Length > 0 ? args[0] : "0"));
		string line;
		// The loop ends when a script sets Host.Quitting (Application.Quit) or when standard input
		// runs out.
		while (!Host.Quitting && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>Runs one command: load, click, key, touch, wait, show or prefs.</summary>
	public static void Run(string line)
	{
		// Text after '#' is dropped and runs of spaces give no empty words, so "wait  2 # slow"
		// becomes wait, 2. A blank or comment-only line returns here and prints nothing.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// Every command echoes itself first, so the lines it prints start with this "> ..." line.
		Host.Output("> " + string.Join(" ", words));
		// Only a missing word (IndexOutOfRangeException), an unknown command or KeyCode name
		// (ArgumentException) or an unreadable number (FormatException) prints the usage line; any
		// other exception propagates.
		try
		{
			Command(words);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException)
		{
			Host.Output("Usage: load <scene> | click <object> <method> [arg] | key <KeyCode> | touch <object> <message> <other> | wait <seconds> | show <object>... | prefs");
		}
	}

	static void Command(string[] words)
	{
		switch (words[0])
		{
		case "load":
			Host.Open(Scene(words[1]));
			break;
		case "click":
			GameObject button = Lookup(words[1]);
			int number;
			// A fourth word that parses as an int is sent as an int ("click GameMenu
			// Levelselection 3" sends 3), otherwise as the string. With no fourth word the arg is
			// null and SendMessage calls the method with no arguments.
			object arg = words.Length < 4 ? null : int.TryParse(words[3], out number) ? (object)number : words[3];
			// The object is looked up before the frame, but the message goes out during the
			// frame's input step, before Update. If the lookup failed, the frame still runs.
			Host.Frame(() => button?.SendMessage(words[2], arg));
			break;
		case "key":
			Host.Press(Enum.Parse<KeyCode>(words[1]));
			// Two frames are needed: Host.Press makes the key down in the first frame and up in
			// the second.
			Host.Frame();
			Host.Frame();
			break;
		case "touch":
			GameObject target = Lookup(words[1]), other = Lookup(words[3]);
			Host.Frame(() => { if (target != null && other != null) Host.Touch(target, words[2], other); });
			break;
		case "wait":
			// Seconds become a rounded frame count at 30 frames a second. For example, 0.1 gives 3
			// frames and 2.5 gives 75. The invariant culture makes "0.1" parse with a dot
			// everywhere, and a quit stops the wait early.
			for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Host.FrameLength); i > 0 && !Host.Quitting; i--)
			{
				Host.Frame();
			}
			break;
		case "show":
			foreach (string name in words.Skip(1))
			{
				Show(name);
			}
			break;
		case "prefs":
			foreach (var pref in Host.Prefs)
			{
				Host.Output(pref.Key + " = " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
			}
			break;
		default:
			throw new ArgumentException(words[0]);
		}
	}

	static int Scene(string scene)
	{
		int index;
		// A number is taken as the build index as is, even when it is out of range; a name is
		// looked up in the build order.
		return int.TryParse(scene, out index) ? index : Array.IndexOf(Scenes.Names, scene);
	}

	static GameObject Lookup(string name)
	{
		GameObject o = Host.Lookup(name);
		if (o == null)
		{
			Host.Output("No object named " + name);
		}
		return o;
	}

	/// <summary>Active or not, its text, value or interactable flag, and where it stands if moved.</summary>
	static void Show(string name)
	{
		GameObject o = Lookup(name);
		if (o == null)
		{
			return;
		}
		string line = name + ": " + (o.activeInHierarchy ? "active" : "inactive");
		Text text = o.GetComponent<Text>();
		Slider slider = o.GetComponent<Slider>();
		Button button = o.GetComponent<Button>();
		line += text != null ? " \"" + text.text + "\"" : "";
		line += slider != null ? " " + slider.value.ToString(CultureInfo.InvariantCulture) : "";
		line += button != null ? (button.interactable ? " interactable" : " not interactable") : "";
		Vector3 at = o.transform.position, turn = o.transform.rotation.eulerAngles;
		// Position and rotation are printed only when one of them is nonzero, so an object left at
		// the origin shows just its state.
		if (!at.Equals(new Vector3()) || !turn.Equals(new Vector3()))
		{
			line += " at " + at + " turned " + turn;
		}
		Host.Output(line);
	}
}
