using System;
using System.IO;

/// <summary>
/// The start: builds the scene, then reads one command a line from standard input and prints what
/// comes back. The save folder is the first argument, or ./save.
/// </summary>
public static class Program {
	public static void Main(string[] args){
		string saveFolder = Path.GetFullPath (args.Length > 0 ? args[0] : "save");
		Directory.CreateDirectory (saveFolder);
		Host host = new Host (saveFolder);
		Console.WriteLine ("save folder " + saveFolder);
		Console.WriteLine (host.status ());
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			if (line.Trim ().Length > 0) {
				Console.WriteLine (host.Command (line));
			}
		}
	}
}
