// The start: does Unity's part for the game's scripts. It builds the scene, loads the saved
// prefs, runs the game and reads one command a line from standard input; after each command it
// prints the new log lines. It saves the prefs when it ends.
//   dotnet run --project example -- [--prefs FILE] [--myads URL] [--installed PKG,PKG] [--no-fill]
// Commands: tap NAME | tap X Y | drag X1 Y1 X2 Y2 | wait SECONDS | back | show | quit
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	static int printed;

	public static void Main(string[] args)
	{
		string prefs = null, myAds = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs")
				prefs = args[++i];
			else if (args[i] == "--myads")
				myAds = args[++i];
			else if (args[i] == "--installed")
				Engine.InstalledPackages.AddRange(args[++i].Split(','));
			else if (args[i] == "--no-fill")
				AdStandIn.NoFill = true;
		}
		if (prefs != null)
			Engine.LoadPrefs(prefs);
		GameScene.Build(myAds);
		Engine.Frames(1);
		Print();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "")
				continue;
			Console.WriteLine("> " + line.Trim());
			if (line.Trim() == "quit")
				break;
			try
			{
				Command(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("? " + e.Message);
			}
			Print();
		}
		if (prefs != null)
			Engine.SavePrefs(prefs);
	}

	/// <summary>Runs one command line, as typed at the console.</summary>
	public static void Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word[0])
		{
			case "tap":
				Vector2 at = word.Length == 3 ? Point(word, 1) : Centre(word[1]);
				Engine.Press(at);
				Engine.Release(at);
				break;
			case "drag":
				Vector2 from = Point(word, 1), to = Point(word, 3);
				Engine.Press(from);
				for (int i = 1; i <= 5; i++)
					Engine.Move(from + (to - from) * (i / 5f));
				Engine.Release(to);
				break;
			case "wait":
				Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
				break;
			case "back":
				Engine.KeyUp(KeyCode.Escape);
				break;
			case "show":
				Show();
				break;
			default:
				throw new Exception("unknown command " + word[0]);
		}
	}

	static Vector2 Point(string[] word, int at)
	{
		return new Vector2(float.Parse(word[at], CultureInfo.InvariantCulture), float.Parse(word[at + 1], CultureInfo.InvariantCulture));
	}

	static Vector2 Centre(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new Exception("no active object named " + name);
		return go.transform.position;
	}

	static void Print()
	{
		foreach (string line in Engine.Log.Skip(printed))
			Console.WriteLine(line);
		printed = Engine.Log.Count;
	}

	/// <summary>What the screen shows: the state, the counters, the visible texts and the tappable objects.</summary>
	static void Show()
	{
		string state = typeof(MainGame).GetFields().Where(f => f.IsStatic && f.Name.StartsWith("_STATE_") && (int)f.GetValue(null) == MainGame.instance._state).Select(f => f.Name.Substring(7)).FirstOrDefault();
		Console.WriteLine("state " + state + "  coins " + Game._Coin.Get() + "  energy " + Game._E.Get() + "  diamonds " + Game._Diamond.Get());
		foreach (tk2dTextMesh text in Engine.Visible<tk2dTextMesh>().Where(OnScreen))
		{
			MeshRenderer mesh = text.GetComponent<MeshRenderer>();
			string name = text.name == "Text" ? text.transform.parent.name + "/Text" : text.name;
			if (text.shownText != "" && (mesh == null || mesh.enabled))
				Console.WriteLine("  text " + name + ": " + text.shownText.Replace("\n", " / "));
		}
		foreach (Collider2D c in Engine.Visible<Collider2D>().Where(c => c.enabled && OnScreen(c)))
			Console.WriteLine("  tap " + c.name + " at " + (Vector2)c.transform.position);
	}

	static bool OnScreen(Component c)
	{
		Vector3 screen = Camera.main.WorldToScreenPoint(c.transform.position);
		return screen.x >= 0 && screen.x <= Camera.main.pixelWidth && screen.y >= 0 && screen.y <= Camera.main.pixelHeight;
	}
}
