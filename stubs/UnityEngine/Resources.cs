// Stand-in for Unity's engine (UnityEngine): Resources.Load from the Resources folder beside the game's
// assembly, and JsonUtility (Unity's field rules, done with Newtonsoft.Json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>
		/// Resources/&lt;path&gt;.*: .json is a ScriptableObject of the class its "m_Script" names, .txt a
		/// TextAsset, .png a Sprite, .wav an AudioClip. Null when no file is there.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			if (cache.TryGetValue((path, type), out var cached)) return cached;
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			foreach (var file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(path)) continue;
				var asset = Create(file);
				if (asset == null || !type.IsInstanceOfType(asset)) continue;
				asset.objectName = Path.GetFileName(path);
				cache[(path, type)] = asset;
				return asset;
			}
			return null;
		}

		static Object Create(string file)
		{
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".json":
					var json = File.ReadAllText(file);
					var scriptName = (string)JObject.Parse(json)["m_Script"];
					var scriptType = FindType(scriptName);
					if (scriptType == null) return null;
					var asset = (Object)Activator.CreateInstance(scriptType, true);
					JsonUtility.Populate(json, asset);
					return asset;
				case ".txt":
					return new TextAsset { text = File.ReadAllText(file) };
				case ".png":
					// The image file is not read: the Sprite is empty, unlike Unity, which loads
					// the texture.
					return new Sprite();
				case ".wav":
					// Likewise the AudioClip holds no sample data.
					return new AudioClip();
			}
			return null;
		}

		static readonly Dictionary<string, Type> scripts = new Dictionary<string, Type>();

		static Type FindType(string name)
		{
			if (scripts.TryGetValue(name, out var found)) return found;
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (var t in assembly.GetTypes())
				{
					if ((t.Name == name || t.FullName == name) && typeof(ScriptableObject).IsAssignableFrom(t)) found = t;
				}
			}
			if (found != null) scripts[name] = found;
			return found;
		}
	}

	/// <summary>Unity's rules: public fields and [SerializeField] private fields, no properties.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerSettings settings = new JsonSerializerSettings
		{
			ContractResolver = new FieldResolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
		};

		public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, settings); }

		/// <summary>
		/// Newtonsoft also accepts a top-level array or plain value here, which Unity's JsonUtility
		/// does not.
		/// </summary>
		public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, settings); }

		internal static void Populate(string json, object target) { JsonConvert.PopulateObject(json, target, settings); }

		class FieldResolver : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				var members = new List<MemberInfo>();
				for (var t = objectType; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ScriptableObject); t = t.BaseType)
				{
					foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
						if (typeof(Object).IsAssignableFrom(f.FieldType) || !Cloner.IsSerializableType(f.FieldType)) continue;
						members.Add(f);
					}
				}
				return members;
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				var property = base.CreateProperty(member, memberSerialization);
				property.Readable = true;
				property.Writable = true;
				return property;
			}
		}
	}
}
