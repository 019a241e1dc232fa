// Stand-in for Unity's engine (UnityEngine): the player loop. Runs Unity's messages by name, Invokes,
// coroutines, Animator clips, tweens and Destroy on a fixed frame step. EngineLoop is stand-in only.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>Seconds a frame.</summary>
		public static float Step = 1f / 30f;

		/// <summary>Raised each frame with deltaTime, after the Animators (DOTween advances here).</summary>
		public static event Action<float> OnFrame;

		internal class InvokeEntry
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal double due;
			internal long order;
		}

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static double time;
		internal static int frame;
		internal static long invokeOrder;
		internal static bool building;
		static bool inFrame;
		static Action pendingLoad;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>
		/// One frame: Time advances by Step, then Start (first time) and Update on active behaviours, the
		/// Invokes that are due, coroutines, Animator clips, OnFrame, the pending Destroys, and the coroutines
		/// waiting for the end of the frame.
		/// </summary>
		public static void Frame()
		{
			inFrame = true;
			frame++;
			time += Step;
			var components = AllComponents();
			foreach (var c in components)
			{
				if (!c.destroyed && c.onEnabled && !c.started)
				{
					c.started = true;
					Send(c, "Start");
				}
			}
			foreach (var c in components)
			{
				if (!c.destroyed && c.onEnabled && c.started) Send(c, "Update");
			}

			var due = invokes.FindAll(e => e.due <= time + 1e-5);
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
			foreach (var e in due)
			{
				if (!invokes.Remove(e) || e.owner.destroyed) continue;
				var method = FindMethod(e.owner.GetType(), e.methodName, 0);
				if (method == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.methodName + " couldn't be called.");
				else Call(e.owner, method, new object[0]);
			}

			foreach (var co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed || co.lastFrame == frame) continue;
				co.lastFrame = frame;
				StepCoroutine(co);
			}
			coroutines.RemoveAll(co => co.done || co.owner.destroyed);

			foreach (var c in AllComponents())
			{
				if (c is Animator animator && !animator.destroyed && animator.enabledValue && animator.go.activeInHierarchy) animator.Advance(Step);
			}

			OnFrame?.Invoke(Step);

			DestroyPending();
			foreach (var co in coroutines.ToArray())
			{
				if (!co.endOfFrame || co.done || co.owner.destroyed) continue;
				co.endOfFrame = false;
				StepCoroutine(co);
			}
			inFrame = false;
			if (pendingLoad != null)
			{
				var load = pendingLoad;
				pendingLoad = null;
				load();
			}
		}

		/// <summary>Runs frames for that long.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Step - 1e-4);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>OnApplicationPause(pause) on every active, enabled component, as leaving or coming back to the app.</summary>
		public static void ApplicationPause(bool pause)
		{
			foreach (var c in AllComponents())
			{
				if (!c.destroyed && c.onEnabled) Send(c, "OnApplicationPause", pause);
			}
		}

		/// <summary>The live objects of the loaded scene (active or not), parents before their children.</summary>
		public static IEnumerable<GameObject> AllGameObjects
		{
			get
			{
				var list = new List<GameObject>();
				foreach (var root in roots.ToArray()) AddTree(root.transformValue, list);
				return list;
			}
		}

		static void AddTree(Transform t, List<GameObject> list)
		{
			if (t.go.destroyed) return;
			list.Add(t.go);
			foreach (var child in t.children.ToArray()) AddTree(child, list);
		}

		internal static List<Component> AllComponents()
		{
			var list = new List<Component>();
			foreach (var go in AllGameObjects) list.AddRange(go.components);
			return list;
		}

		internal static List<Component> ComponentsInTree(GameObject root)
		{
			var objects = new List<GameObject>();
			AddTree(root.transformValue, objects);
			var list = new List<Component>();
			foreach (var go in objects) list.AddRange(go.components);
			return list;
		}

		/// <summary>
		/// Brings the components' messages up to date: Awake on those newly active in the hierarchy, then
		/// OnEnable or OnDisable where the enabled-and-active state changed. Held back while a scene builds.
		/// </summary>
		internal static void Refresh(List<Component> components)
		{
			if (building) return;
			foreach (var c in components)
			{
				if (!c.destroyed && !c.awoken && c.go.activeInHierarchy)
				{
					c.awoken = true;
					Send(c, "Awake");
				}
			}
			foreach (var c in components)
			{
				if (c.destroyed) continue;
				bool active = c.go.activeInHierarchy;
				bool should = c.awoken && active && c.IsEnabled();
				if (should && !c.onEnabled)
				{
					c.onEnabled = true;
					Send(c, "OnEnable");
				}
				else if (!should && c.onEnabled)
				{
					c.onEnabled = false;
					Send(c, "OnDisable");
					// Deactivating the object (not disabling the behaviour) stops its coroutines.
					if (!active) foreach (var co in coroutines) if (co.owner == (object)c) co.done = true;
				}
			}
		}

		internal static void DestroyPending()
		{
			while (pendingDestroy.Count > 0)
			{
				var list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (var obj in list) DestroyNow(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				var components = ComponentsInTree(go);
				var objects = new List<GameObject>();
				AddTree(go.transformValue, objects);
				foreach (var c in components)
				{
					if (c.onEnabled)
					{
						c.onEnabled = false;
						Send(c, "OnDisable");
					}
				}
				foreach (var c in components) if (c.awoken) Send(c, "OnDestroy");
				foreach (var o in objects)
				{
					o.destroyed = true;
					foreach (var c in o.components) c.destroyed = true;
				}
				if (go.transformValue.parentValue != null) go.transformValue.parentValue.children.Remove(go.transformValue);
				else roots.Remove(go);
			}
			else if (obj is Component component)
			{
				if (component.onEnabled)
				{
					component.onEnabled = false;
					Send(component, "OnDisable");
				}
				if (component.awoken) Send(component, "OnDestroy");
				component.destroyed = true;
				component.go.components.Remove(component);
			}
		}

		/// <summary>Loads a scene now, or at the end of the frame when called during one.</summary>
		internal static void LoadScene(Action load)
		{
			if (inFrame) pendingLoad = load;
			else load();
		}

		/// <summary>Runs a scene builder: messages wait until it ends, then Awake all, then OnEnable all.</summary>
		internal static void Build(Action build)
		{
			var before = new HashSet<GameObject>(AllGameObjects);
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			var components = new List<Component>();
			foreach (var go in AllGameObjects) if (!before.Contains(go)) components.AddRange(go.components);
			Refresh(components);
		}

		internal static void StepCoroutine(Coroutine co)
		{
			if (co.endOfFrame) return;
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e);
				co.done = true;
				return;
			}
			if (!more)
			{
				co.done = true;
				return;
			}
			if (co.routine.Current is WaitForEndOfFrame)
			{
				co.endOfFrame = true;
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			if (methods.TryGetValue(key, out var found)) return found;
			for (var t = type; t != null && t.Assembly != typeof(EngineLoop).Assembly; t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
				if (found != null) break;
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls the message method of that name on the component, if it has one.</summary>
		internal static void Send(Component c, string name, params object[] args)
		{
			var method = FindMethod(c.GetType(), name, args.Length);
			if (method != null) Call(c, method, args);
		}

		static void Call(Component c, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
		}

		/// <summary>GameObject.SendMessage: the method of that name on every component of an active object.</summary>
		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			if (!go.activeInHierarchy) return;
			bool received = false;
			foreach (var c in go.components.ToArray())
			{
				var method = hasValue ? FindMethod(c.GetType(), name, 1) : null;
				var args = new object[] { value };
				if (method == null)
				{
					method = FindMethod(c.GetType(), name, 0);
					args = new object[0];
				}
				if (method == null) continue;
				received = true;
				Call(c, method, args);
			}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		/// <summary>An exception thrown by a script, logged as Unity's console does; the frame goes on.</summary>
		internal static void LogException(Exception e)
		{
			Debug.LogError(e.ToString());
		}
	}
}
