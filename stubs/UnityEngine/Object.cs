// Stand-in for Unity's engine (UnityEngine): Object and its fake null, GameObject, Component,
// Behaviour, MonoBehaviour (Invoke, coroutines), ScriptableObject, SerializeField.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal string objectName = "";

		public string name
		{
			// Unlike Unity, which throws a MissingReferenceException when the name of a destroyed
			// object is read, this stub still returns the stored name.
			get { return this.GetName(); }
			set { this.SetName(value); }
		}

		internal virtual string GetName() { return this.objectName; }
		internal virtual void SetName(string value) { this.objectName = value; }

		// Unity's fake null: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		// Lists and tables find an object by reference, destroyed or not.
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return this.name + " (" + this.GetType().FullName + ")"; }

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			EngineLoop.pendingDestroy.Add(obj);
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }

		/// <summary>The first component of that type on an active object of the loaded scene.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (var go in EngineLoop.AllGameObjects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}

	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal Transform transformValue;

		public GameObject(string name, params Type[] components)
		{
			this.objectName = name;
			// Of the listed component types only RectTransform is used here, and only to choose
			// the kind of transform; Unity adds every listed type as a component, while this stub
			// ignores the others.
			bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			this.transformValue = rect ? new RectTransform() : new Transform();
			this.transformValue.go = this;
			this.components.Add(this.transformValue);
			EngineLoop.roots.Add(this);
		}

		/// <summary>The first active object of that name in the loaded scene.</summary>
		public static GameObject Find(string name)
		{
			foreach (var go in EngineLoop.AllGameObjects)
			{
				// Only an exact name matches in this stub; Unity's Find also accepts a path
				// through the hierarchy such as a parent name, a slash and a child name.
				if (go.objectName == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public Transform transform { get { return this.transformValue; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return this.activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				return this.activeSelfValue && !this.destroyed
					&& (this.transformValue.parentValue == null || this.transformValue.parentValue.go.activeInHierarchy);
			}
		}

		/// <summary>Activates or deactivates the object; OnEnable/OnDisable run on the components whose state changes.</summary>
		public void SetActive(bool value)
		{
			if (this.activeSelfValue == value) return;
			this.activeSelfValue = value;
			EngineLoop.Refresh(EngineLoop.ComponentsInTree(this));
		}

		public T GetComponent<T>()
		{
			foreach (var c in this.components)
			{
				if (!c.destroyed && c is T t) return t;
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in this.components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in this.components)
			{
				if (!c.destroyed && c is T t) list.Add(t);
			}
			return list.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)this.AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			// A RectTransform takes the place of the plain Transform, as in Unity.
			if (type == typeof(RectTransform))
			{
				if (this.transformValue is RectTransform) return this.transformValue;
				var rect = new RectTransform();
				rect.CopyFrom(this.transformValue);
				this.components[this.components.IndexOf(this.transformValue)] = rect;
				this.transformValue = rect;
				return rect;
			}
			var c = (Component)Activator.CreateInstance(type, true);
			Cloner.FillDefaults(c);
			c.go = this;
			this.components.Add(c);
			EngineLoop.Refresh(new List<Component> { c });
			return c;
		}

		public void SendMessage(string methodName) { EngineLoop.SendMessage(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { EngineLoop.SendMessage(this, methodName, value, true); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;
		internal bool onEnabled;
		internal bool started;

		internal override string GetName() { return this.go.objectName; }
		internal override void SetName(string value) { this.go.objectName = value; }

		public GameObject gameObject { get { return this.go; } }
		public Transform transform { get { return this.go.transformValue; } }

		public T GetComponent<T>() { return this.go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return this.go.GetComponent(type); }
		public T[] GetComponents<T>() { return this.go.GetComponents<T>(); }

		internal virtual bool IsEnabled() { return true; }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		public bool enabled
		{
			get { return this.enabledValue; }
			set
			{
				if (this.enabledValue == value) return;
				this.enabledValue = value;
				EngineLoop.Refresh(new List<Component> { this });
			}
		}

		internal override bool IsEnabled() { return this.enabledValue; }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method of that name on this behaviour after time seconds.</summary>
		public void Invoke(string methodName, float time)
		{
			EngineLoop.invokes.Add(new EngineLoop.InvokeEntry { owner = this, methodName = methodName, due = EngineLoop.time + time, order = EngineLoop.invokeOrder++ });
		}

		public void CancelInvoke() { EngineLoop.invokes.RemoveAll(e => e.owner == (object)this); }

		public void CancelInvoke(string methodName) { EngineLoop.invokes.RemoveAll(e => e.owner == (object)this && e.methodName == methodName); }

		/// <summary>Runs the routine at once up to its first yield, then each frame after the Updates.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!this.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + this.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = this, routine = routine, lastFrame = Time.frameCount };
			EngineLoop.coroutines.Add(co);
			EngineLoop.StepCoroutine(co);
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (var co in EngineLoop.coroutines)
			{
				if (co.owner == (object)this) co.done = true;
			}
		}
	}

	public class ScriptableObject : Object { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal bool endOfFrame;
		internal int lastFrame;
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>The base of the game's wait conditions (keepWaiting); the game yields none, so none holds a coroutine here.</summary>
	public abstract class CustomYieldInstruction
	{
		/// <summary>
		/// Unity's CustomYieldInstruction is an IEnumerator that a coroutine waits on until
		/// keepWaiting turns false; this one implements nothing, so EngineLoop's coroutine stepping
		/// treats it as any other yielded value and resumes on the next frame.
		/// </summary>
		public abstract bool keepWaiting { get; }
	}
}
