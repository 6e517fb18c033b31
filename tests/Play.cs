using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one player, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, with its saved data in a new folder, and plays it through
/// the example's commands; what the stand-ins print is kept for the test to read.
/// </summary>
public abstract class Play : IDisposable
{
	readonly StringWriter log = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected Play ()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
		Console.SetOut (log);
		Host.Start ();
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		Directory.Delete (Application.persistentDataPath, true);
	}

	protected void Run (params string[] lines)
	{
		foreach (var line in lines)
			Host.Run (line);
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	protected string Said ()
	{
		var said = log.ToString ();
		log.GetStringBuilder ().Clear ();
		return said;
	}

	protected static int Count (string said, string part) { return said.Split (part).Length - 1; }

	protected static bool On (string name) { return Host.Find (name).activeSelf; }

	protected static T Get<T> (string name) { return Host.Find (name).GetComponent<T> (); }

	protected static bool Banner (string name) { return AdNetworks.banners.Contains (name); }

	/// <summary>
	/// From the menu through plane and level selection into level n, its intro skipped.
	/// </summary>
	protected void ToLevel (int n, bool skip = true)
	{
		Run ("click play", "click play", "click levelss " + n, "wait 4");
		Assert.Equal ("Level1", Engine.scene);
		if (skip)
			Run ("click skipAnimation", "wait 0.02");
		Said ();
	}
}
