// Stand-in for Easy Save 2 (global class ES2): a value under a key, kept as a file in
// Application.persistentDataPath so save data survives a restart. Only strings (the game's JSON text)
// are saved: stored as they are.
using System.IO;

public static class ES2
{
	private static string PathOf(string key)
	{
		return Path.Combine(UnityEngine.Application.persistentDataPath, key + ".es2");
	}

	public static void Save<T>(T value, string key)
	{
		Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
		File.WriteAllText(PathOf(key), (string)(object)value);
	}

	public static T Load<T>(string key)
	{
		return (T)(object)File.ReadAllText(PathOf(key));
	}

	public static bool Exists(string key)
	{
		return File.Exists(PathOf(key));
	}

	public static void Delete(string key)
	{
		File.Delete(PathOf(key));
	}
}
