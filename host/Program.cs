// Does Unity's part: starts the game as the phone does (the scene named by the first argument,
// default "Home"; the save data in the folder given by --save DIR, default save/ under the working
// folder) and hands it the commands read from standard input, one a line (Commands.cs), until quit
// or the end of input.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "Home";
		string save = "save";
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--save") {
				save = args[++i];
			} else {
				scene = args[i];
			}
		}
		Start(scene, save);

		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				if (!Commands.Run(line)) {
					break;
				}
			} catch (Commands.CommandError e) {
				Console.Error.WriteLine("error: " + line + ": " + e.Message);
			} catch (Exception e) {
				Console.Error.WriteLine("error: " + line + ": " + e);
			}
		}
		return 0;
	}

	/// <summary>
	/// Loads the scene with its save data in saveFolder and runs its first frames (Awake, Start),
	/// as the app's launch does.
	/// </summary>
	public static void Start(string scene, string saveFolder)
	{
		Directory.CreateDirectory(saveFolder);
		Application.persistentDataPath = Path.GetFullPath(saveFolder);
		Screen.width = 640;
		Screen.height = 1136;
		Scenes.Register();
		SceneManager.LoadScene(scene);
		EngineLoop.Run(Commands.STEP_SECONDS);
	}
}
