// Stand-in for Easy Save 2 (global class ES2): a value under a key, kept as a file in
// Application.persistentDataPath so save data survives a restart. Strings are stored as they are,
// other values as JSON.
using System.IO;
using Newtonsoft.Json;

public static class ES2
{
	private static string PathOf(string key)
	{
		return Path.Combine(UnityEngine.Application.persistentDataPath, key + ".es2");
	}

	public static void Save<T>(T value, string key)
	{
		Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
		File.WriteAllText(PathOf(key), value as string ?? JsonConvert.SerializeObject(value));
	}

	public static T Load<T>(string key)
	{
		var text = File.ReadAllText(PathOf(key));
		return typeof(T) == typeof(string) ? (T)(object)text : JsonConvert.DeserializeObject<T>(text);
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
