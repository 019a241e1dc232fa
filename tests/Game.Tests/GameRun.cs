using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Starts the host (built beside the tests) on a save folder of its own, as the player starts the
/// app, hands it commands and gives back what it printed. A second Run on the same object is a
/// second start of the app with the same save.
/// </summary>
public sealed class GameRun : IDisposable
{
	public readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public GameRun()
	{
		Directory.CreateDirectory(SaveFolder);
	}

	/// <summary>Runs the scene with these commands, one a line; returns standard output and error.</summary>
	public string Run(params string[] commands)
	{
		return RunScene("Home", commands);
	}

	public string RunScene(string scene, params string[] commands)
	{
		var start = new ProcessStartInfo("dotnet") {
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
		};
		foreach (var arg in new[] { Path.Combine(AppContext.BaseDirectory, "Host.dll"), scene, "--save", SaveFolder }) {
			start.ArgumentList.Add(arg);
		}
		using (var process = Process.Start(start)) {
			var error = process.StandardError.ReadToEndAsync();
			var output = process.StandardOutput.ReadToEndAsync();
			process.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
			process.StandardInput.Close();
			if (!process.WaitForExit(120000)) {
				process.Kill();
			}
			return output.Result + error.Result;
		}
	}

	/// <summary>Writes a saved value as the game keeps it (the ES2 file of that key).</summary>
	public void Save(string key, string json)
	{
		File.WriteAllText(Path.Combine(SaveFolder, key + ".es2"), json);
	}

	public string Load(string key)
	{
		return File.ReadAllText(Path.Combine(SaveFolder, key + ".es2"));
	}

	public void Dispose()
	{
		Directory.Delete(SaveFolder, true);
	}
}
