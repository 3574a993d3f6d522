// Drives the scene that the start builds, through the start's own commands.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static readonly string MyAdsList = new System.Uri(Path.Combine(Root(), "stubs", "myads", "list.txt")).AbsoluteUri;

	/// <summary>
	/// A fresh run of the game with the prefs as they are: builds the scene and passes the logo
	/// to level select. The scripts' static state is put back as a new process has it.
	/// </summary>
	public static void Run(string myAds = null)
	{
		_Int.Hack = false;
		Rate._isRating = false;
		Game._SpeedGame = 1;
		GooglePlay._isLoadOnce = true;
		AdStandIn.NoFill = false;
		Engine.InstalledPackages.Clear();
		Random.InitState(1);
		GameScene.Build(myAds ?? MyAdsList);
		Do("wait 7");
	}

	public static void NewPlayer()
	{
		PlayerPrefs.DeleteAll();
		Run();
	}

	/// <summary>A player who finished the tutorial, with a save as SaveGame writes it.</summary>
	public static void Returning(int maxLevel = 0, int energy = 50, int diamonds = 20, string myAds = null)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("cc14", 1);
		Save("M1", maxLevel);
		Save("C1", energy);
		Save("D1", diamonds);
		for (int i = 0; i < 4; i++)
			Save("K" + i, 0);
		Run(myAds);
	}

	/// <summary>A returning player who starts the level with this index (shown as index + 1).</summary>
	public static void Level(int level, int energy = 50, int diamonds = 20, string myAds = null)
	{
		Returning(level, energy, diamonds, myAds);
		for (int page = 0; page < level / 10; page++)
			Do("tap R");
		Do("tap " + level % 10);
	}

	public static void Save(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetInt(key + "Ex", value + _Int.rad);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
		Assert.DoesNotContain(Engine.Log, line => line.StartsWith("ERROR Exception"));
	}

	public static bool Logged(string text)
	{
		return Engine.Log.Any(line => line.Contains(text));
	}

	/// <summary>The committed text of the first active text mesh with this name.</summary>
	public static string Shown(string name)
	{
		return GameObject.Find(name).GetComponent<tk2dTextMesh>().shownText;
	}

	/// <summary>Texts on screen now, TextDialog and the pooled TextNew ones included.</summary>
	public static bool Showing(string text)
	{
		return Engine.Visible<tk2dTextMesh>().Any(t => t.shownText.Contains(text));
	}

	static string Root()
	{
		string dir = System.AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "stubs", "myads")))
			dir = Path.GetDirectoryName(dir);
		return dir;
	}
}
