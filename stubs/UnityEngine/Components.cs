// Stand-in for Unity's engine (UnityEngine): the built-in components and assets the scripts use.
// Nothing is drawn or heard: they hold their values, and Play/Stop set their state. With nothing drawn there
// is no screen to read: a Texture2D's ReadPixels leaves it blank.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An event of a clip: at time (seconds into the state) functionName is sent to the animator's object.</summary>
	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;

		public AnimationEvent(float time, string functionName)
		{
			this.time = time;
			this.functionName = functionName;
		}
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
		public int fullPathHash { get; internal set; }
	}

	/// <summary>
	/// Plays the clips that the scene builder defines with AddClip (stand-in only). A state with no clip
	/// ends at once and calls nothing.
	/// </summary>
	public class Animator : Behaviour
	{
		class Clip
		{
			internal float length;
			internal List<AnimationEvent> events;
		}

		Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
		string state;
		float stateTime;
		int nextEvent;
		bool stopped;

		/// <summary>Defines the clip of a state: its length and the events it fires (stand-in only).</summary>
		public void AddClip(string state, float length, params AnimationEvent[] events)
		{
			var list = new List<AnimationEvent>(events);
			list.Sort((a, b) => a.time.CompareTo(b.time));
			this.clips[state] = new Clip { length = length, events = list };
		}

		/// <summary>Starts the state's clip from its beginning.</summary>
		public void Play(string stateName)
		{
			this.state = stateName;
			this.stateTime = 0;
			this.nextEvent = 0;
			this.stopped = false;
		}

		public void Stop() { this.stopped = true; }

		/// <summary>Advances the current clip by deltaTime seconds.</summary>
		public void Update(float deltaTime) { this.Advance(deltaTime); }

		internal void Advance(float deltaTime)
		{
			if (this.state == null || this.stopped || !this.clips.TryGetValue(this.state, out var clip)) return;
			this.stateTime += deltaTime;
			var playing = this.state;
			while (this.state == playing && this.nextEvent < clip.events.Count && clip.events[this.nextEvent].time <= this.stateTime + 1e-5f)
			{
				var e = clip.events[this.nextEvent++];
				this.go.SendMessage(e.functionName);
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			var info = new AnimatorStateInfo { normalizedTime = 1f };
			if (this.state == null) return info;
			info.fullPathHash = Hash("Base Layer." + this.state);
			if (this.clips.TryGetValue(this.state, out var clip) && clip.length > 0)
			{
				info.length = clip.length;
				info.normalizedTime = this.stateTime / clip.length;
			}
			return info;
		}

		static int Hash(string s)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in s) h = (h ^ c) * 16777619;
				return h;
			}
		}
	}

	/// <summary>A played system is alive for a second, then stops by itself.</summary>
	public class ParticleSystem : Component
	{
		bool playing;
		double playStart;

		public bool isPlaying { get { return this.playing && EngineLoop.time - this.playStart < 1 - 1e-5; } }

		public void Play()
		{
			foreach (var system in this.Systems())
			{
				system.playing = true;
				system.playStart = EngineLoop.time;
			}
		}

		public void Stop()
		{
			foreach (var system in this.Systems()) system.playing = false;
		}

		public bool IsAlive()
		{
			foreach (var system in this.Systems()) if (system.isPlaying) return true;
			return false;
		}

		// This system and those of its children, as Unity's withChildren default.
		List<ParticleSystem> Systems()
		{
			var list = new List<ParticleSystem>();
			foreach (var c in EngineLoop.ComponentsInTree(this.go)) if (c is ParticleSystem p) list.Add(p);
			return list;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		bool playing;
		double playStart;

		/// <summary>True from Play until Stop, or until the clip's length has passed when not looping.</summary>
		public bool isPlaying
		{
			get { return this.playing && (this.loop || (this.clip != null && EngineLoop.time - this.playStart < this.clip.length)); }
		}

		public void Play()
		{
			this.playing = true;
			this.playStart = EngineLoop.time;
		}

		public void Stop() { this.playing = false; }
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale = Vector2.one;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		Material materialValue;

		public Material material
		{
			get { return this.materialValue ?? (this.materialValue = new Material()); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 position) { }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }

		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		/// <summary>Nothing is drawn here: the encoded image is empty.</summary>
		public byte[] EncodeToPNG() { return new byte[0]; }
	}

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool blocksRaycasts = true;
	}

	/// <summary>A camera whose world units are screen pixels, centred on the screen.</summary>
	public sealed class Camera : Behaviour
	{
		/// <summary>The scene's first active camera; a "Main Camera" object is made when the scene has none.</summary>
		public static Camera main
		{
			get
			{
				var camera = (Camera)FindObjectOfType(typeof(Camera));
				return camera != null ? camera : new GameObject("Main Camera").AddComponent<Camera>();
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x + Screen.width / 2f, position.y + Screen.height / 2f, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z);
		}
	}
}
