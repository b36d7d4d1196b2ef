using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game run through the scene and the console player, on its own PlayerPrefs file. It fails
/// the test on any error the engine stand-in logged.
/// </summary>
public sealed class Session : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();

	public Session()
	{
		PlayerPrefs.file = prefs;
		Console.SetOut(output);
		UnityEngine.Random.InitState(7);
		Restart();
	}

	/// <summary>Starts the game anew on the same saved prefs and lets the splash pass.</summary>
	public void Restart()
	{
		Scene.Build();
		Do("wait 3");
	}

	public string Do(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) Player.Command(command);
		return output.ToString().Substring(from);
	}

	/// <summary>The text that "show" prints for an object.</summary>
	public string Shown(string name)
	{
		string line = Do("show").Split('\n').FirstOrDefault(l => l.StartsWith(name + ": "));
		return line == null ? null : line.Substring(name.Length + 2).TrimEnd('\r');
	}

	public float Balance { get { return float.Parse(Shown("balance")); } }

	public theGame Main { get { return (theGame)GameObject.Find("MainGameObject").GetComponent(typeof(theGame)); } }

	public SGameObject Game { get { return Main.Game; } }

	public string Text(string path) { return ((TextMesh)GameObject.Find(path).GetComponent(typeof(TextMesh))).text; }

	public string Sprite(string path) { return ((SpriteRenderer)GameObject.Find(path).GetComponent(typeof(SpriteRenderer))).sprite.name; }

	public Vector3 Position(string path) { return GameObject.Find(path).transform.position; }

	/// <summary>Sets each reel's strip, so that the next stops are known.</summary>
	public void Strips(params int[][] strips)
	{
		for (int i = 0; i < strips.Length; i++) Game.Reel[i].Symbol = strips[i];
	}

	/// <summary>Strips on which no line can win.</summary>
	public void NoWins() { Strips(new[] { 8 }, new[] { 9 }, new[] { 8 }, new[] { 9 }, new[] { 8 }); }

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
		Assert.Empty(UnityEngine.Debug.errors);
	}
}
