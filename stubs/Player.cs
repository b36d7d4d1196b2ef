// The console player (the host's part): builds the scene, then runs it on simulated time while it
// reads commands from standard input, one a line:
//   click NAME    the mouse-up (and NGUI's OnClick) on the active object of that name or path
//   key Escape    a key released
//   gui LABEL     an OnGUI button pressed
//   wait SECONDS  runs the game for that long
//   show [NAME]   each text drawn in the view with its object's name (under NAME: labels too)
//   quit
// The game's Debug.Log lines print as they come; Application.Quit ends the run.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Player
{
	public static int Main(string[] args)
	{
		Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null && Command(line))
		{
		}
		return 0;
	}

	public static bool Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "click":
				if (!Engine.Click(arg)) Console.WriteLine("no active object named " + arg);
				break;
			case "key":
				Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg));
				break;
			case "gui":
				Engine.Gui(arg);
				break;
			case "wait":
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "show":
				Console.Write(Show(arg));
				break;
			case "quit":
				return false;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		return !Engine.Quit;
	}

	public static string Show(string under)
	{
		StringBuilder shown = new StringBuilder();
		GameObject root = under == string.Empty ? null : GameObject.Find(under);
		foreach (GameObject g in root == null ? Engine.Active() : Engine.Tree(root).ToList())
		{
			Renderer shows = (Renderer)g.GetComponent(typeof(Renderer));
			Vector3 at = g.transform.position;
			if (shows != null && !shows.enabled || Math.Abs(at.x) > 8f || Math.Abs(at.y) > 5f) continue;
			TextMesh mesh = (TextMesh)g.GetComponent(typeof(TextMesh));
			UILabel label = root == null ? null : (UILabel)g.GetComponent(typeof(UILabel));
			string text = mesh != null ? mesh.text : label != null ? label.text : string.Empty;
			if (text != string.Empty) shown.AppendLine(g.name + ": " + text.Replace("\n", " / "));
		}
		return shown.ToString();
	}
}
