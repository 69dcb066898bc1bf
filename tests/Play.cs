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

	// From the intro through a run that ends with the given score, to the game over screen.
	public void GameOver(int score){
		Do ("frames 70", "tap StartButton", "frames 1");
		game.scoreTotal = score;
		game.update_score_total ();
		foreach (CorgiController corgi in UnityEngine.Object.FindObjectsOfType<CorgiController> ()) {
			corgi.isDead = true;
		}
		Do ("frames 30");
	}

	public string Text(string objectName, string child){
		return Engine.Find (objectName).transform.Find (child).GetComponent<UnityEngine.UI.Text> ().text;
	}

	// What the save file holds, read back by a new start of the game.
	public GameController Saved(){
		Start ();
		Do ("frames 1");
		return game;
	}

	public T Field<T>(object target, string name){
		return (T)target.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue (target);
	}

	public object Call(object target, string name, params object[] arguments){
		return target.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke (target, arguments);
	}

	public void Dispose(){
		Directory.Delete (saveFolder, true);
	}
}
