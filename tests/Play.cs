using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example's start joins it, in a save folder of its own.
/// </summary>
public class Play : IDisposable {
	public readonly string saveFolder = Path.Combine (Path.GetTempPath (), "corgi-tests-" + Guid.NewGuid ().ToString ("N"));
	public Host host;
	public GameController game;

	public Play(){
		Directory.CreateDirectory (saveFolder);
		Start ();
	}

	// Builds the scene again over the same save folder, as a restart of the game does.
	public void Start(){
		host = new Host (saveFolder);
		game = host.game;
	}

	public string Do(params string[] commands){
		return string.Join ("\n", commands.Select (host.Command));
	}

	public T Field<T>(object target, string name){
		return (T)target.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue (target);
	}

	public void Dispose(){
		Directory.Delete (saveFolder, true);
	}
}
