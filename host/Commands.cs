// Does Unity's part: hands the loaded scene what the player does, one command a line, as the
// EventSystem and the Inspector wiring of buttons, toggles and input fields would, and lets time
// pass. Commands:
//   Type.Method [args]    a method that a scene button's onClick calls is a touch on that button:
//                         it goes through the button's pointer handler (its disabled state and its
//                         guard against repeat taps apply). Another public method is called on the
//                         scene's active object of that type, as its input area or trigger would, or
//                         on the static Instance of a class that is no component. A tap is refused,
//                         with the reason, where its object or a parent is hidden, a CanvasGroup
//                         above it blocks raycasts, an image the scene draws over it covers it
//                         (Scenes.COVERS), or its EventTrigger is off; two numbers make a position
//                         (PointerEventData, Vector2); true/false a bool; a last string parameter
//                         takes the rest of the line. A returned value is printed.
//   toggle Type.field     flips the Toggle held in that field (its onValueChanged runs the wiring)
//   type Type.field TEXT  puts TEXT (maybe empty) into the InputField held in that field (both
//                         refused where a tap on it would be)
//   quick Type.Method [args]  the same call with no frames after it: the next command comes at
//                         once, as a double tap's second tap
//   wait SECONDS          runs frames for that long
//   pause / resume        the app leaves / comes back (OnApplicationPause)
//   screen                prints each active object showing a non-empty Text: its path and text
//   quit                  stops (as does the end of input)
// After a command that acts on the scene, STEP_SECONDS of frames run, as time passes between two
// taps on a phone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>
	/// Seconds of frames after each command that acts on the scene: a tap's time on a phone,
	/// longer than the story screen's 0.5 s guard between taps.
	/// </summary>
	public const float STEP_SECONDS = 0.6f;

	/// <summary>Runs one command line; false once it is quit.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return true;
		}
		switch (words[0]) {
			case "quit":
				return false;
			case "quick":
				Call(words[1], words.Skip(2).ToArray());
				return true;
			case "wait":
				EngineLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return true;
			case "pause":
				EngineLoop.ApplicationPause(true);
				return true;
			case "resume":
				EngineLoop.ApplicationPause(false);
				break;
			case "screen":
				foreach (var shown in ScreenLines()) {
					Console.WriteLine(shown);
				}
				return true;
			case "toggle":
				var toggle = Reached((Toggle)FieldOf(words[1]));
				toggle.isOn = !toggle.isOn;
				break;
			case "type":
				Reached((InputField)FieldOf(words[1])).text = string.Join(" ", words.Skip(2));
				break;
			default:
				Call(words[0], words.Skip(1).ToArray());
				break;
		}
		EngineLoop.Run(STEP_SECONDS);
		return true;
	}

	/// <summary>What `screen` prints: "path: text" for each active object showing a Text.</summary>
	public static List<string> ScreenLines()
	{
		var lines = new List<string>();
		foreach (var go in EngineLoop.AllGameObjects) {
			var text = go.activeInHierarchy ? go.GetComponent<Text>() : null;
			if (text != null && !string.IsNullOrEmpty(text.text)) {
				lines.Add(PathOf(go.transform) + ": " + text.text.Replace("\n", "\\n"));
			}
		}
		return lines;
	}

	private static string PathOf(Transform transform)
	{
		return transform.parent == null ? transform.name : PathOf(transform.parent) + "/" + transform.name;
	}

	private static void Call(string target, string[] args)
	{
		int dot = target.LastIndexOf('.');
		if (dot < 0) {
			throw new CommandError("unknown command: " + target);
		}
		var type = TypeNamed(target.Substring(0, dot));
		string name = target.Substring(dot + 1);
		// Overloads taking numbers are tried before those taking a string, which takes anything.
		var methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
			.OrderBy(m => m.GetParameters().Count(p => p.ParameterType == typeof(string)));
		foreach (var method in methods) {
			if (method.Name != name || method.IsGenericMethodDefinition) {
				continue;
			}
			var values = Arguments(method.GetParameters(), args);
			if (values == null) {
				continue;
			}
			object result;
			object receiver = null;
			if (!method.IsStatic) {
				var buttons = ButtonsFor(type, name);
				if (buttons.Count > 0) {
					Touch(buttons);
					return;
				}
				receiver = Live(type);
				if (receiver is Component) {
					CheckReached((Component)receiver, method);
				}
			}
			try {
				result = method.Invoke(receiver, values);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (method.ReturnType != typeof(void)) {
				Console.WriteLine(result);
			}
			return;
		}
		throw new CommandError("no public " + target + " taking (" + string.Join(" ", args) + ")");
	}

	/// <summary>The scene's buttons whose onClick calls that method of that type, in drawing order.</summary>
	private static List<ImageButton> ButtonsFor(Type type, string name)
	{
		var listeners = typeof(UnityEventBase).GetField("listeners", BindingFlags.Instance | BindingFlags.NonPublic);
		return EngineLoop.AllGameObjects.Where(go => go.transform.root.name != Scenes.PREFABS)
			.Select(go => go.GetComponent<ImageButton>())
			.Where(button => button != null && ((List<Delegate>)listeners.GetValue(SceneBuilder.Get(button, "onClick")))
				.Any(call => call.Method.Name == name && type.IsInstanceOfType(call.Target)))
			.ToList();
	}

	/// <summary>
	/// Touches the topmost of the buttons that a tap reaches, through its pointer handler; refused
	/// when none is reached, with the reason of the topmost one shown (else of the first).
	/// </summary>
	private static void Touch(List<ImageButton> buttons)
	{
		buttons.Reverse();
		var reasons = buttons.Select(button => Refusal(button)
			?? (((Image)SceneBuilder.Get(button, "image")).raycastTarget ? null : PathOf(button.transform) + " takes no taps")).ToList();
		int reached = reasons.IndexOf(null);
		if (reached < 0) {
			throw new CommandError(reasons.FirstOrDefault(reason => !reason.EndsWith(" is not shown")) ?? reasons.Last());
		}
		var pressed = buttons[reached];
		bool ignored = (bool)SceneBuilder.Get(pressed, "ignoreClick");
		pressed.OnPointerDown(new PointerEventData(EventSystem.current));
		if (pressed.Disabled || ignored) {
			throw new CommandError(PathOf(pressed.transform) + (ignored ? " ignores a repeat tap" : " is disabled"));
		}
	}

	/// <summary>
	/// A tap reaches a method on a scene object as the EventSystem would let it: not through a
	/// disabled EventTrigger (its callbacks take BaseEventData), and not before the object that
	/// takes the tap (itself, or the one named in Scenes.TAPPED_ON) is reached.
	/// </summary>
	private static void CheckReached(Component target, MethodInfo method)
	{
		var trigger = target.GetComponent<EventTrigger>();
		if (trigger != null && !trigger.enabled && method.GetParameters().Any(p => p.ParameterType == typeof(BaseEventData))) {
			throw new CommandError("its EventTrigger is off");
		}
		string field;
		Reached(Scenes.TAPPED_ON.TryGetValue(target.GetType().Name + "." + method.Name, out field) ? (Component)SceneBuilder.Get(target, field) : target);
	}

	/// <summary>The target, when a tap reaches it; refused with the reason otherwise.</summary>
	private static T Reached<T>(T target) where T : Component
	{
		string refused = Refusal(target);
		if (refused != null) {
			throw new CommandError(refused);
		}
		return target;
	}

	/// <summary>
	/// Why a tap does not reach the object: it or a parent is hidden, a CanvasGroup above it blocks
	/// raycasts, or a cover (Scenes.COVERS) shown in its canvas is drawn after it; null when it does.
	/// </summary>
	private static string Refusal(Component target)
	{
		if (!target.gameObject.activeInHierarchy) {
			return PathOf(target.transform) + " is not shown";
		}
		for (var t = target.transform; t != null; t = t.parent) {
			var group = t.GetComponent<CanvasGroup>();
			if (group != null && !group.blocksRaycasts) {
				return "input is blocked (" + t.name + ")";
			}
		}
		var drawn = EngineLoop.AllGameObjects.ToList();
		var cover = drawn.Skip(drawn.IndexOf(target.gameObject) + 1).FirstOrDefault(go => Scenes.COVERS.Contains(go.name)
			&& go.activeInHierarchy && go.transform.root == target.transform.root && !PathOf(go.transform).StartsWith(PathOf(target.transform) + "/"));
		return cover == null ? null : "covered by " + PathOf(cover.transform);
	}

	/// <summary>The arguments for parameters from the words, or null when they do not fit.</summary>
	private static object[] Arguments(ParameterInfo[] parameters, string[] args)
	{
		var values = new object[parameters.Length];
		int next = 0;
		for (int i = 0; i < parameters.Length; i++) {
			var type = parameters[i].ParameterType;
			if (next >= args.Length && type != typeof(string)) {
				if (!parameters[i].HasDefaultValue) {
					return null;
				}
				values[i] = parameters[i].DefaultValue;
			} else if (type == typeof(Vector2) || type == typeof(Vector3) || type.IsAssignableFrom(typeof(PointerEventData))) {
				float x, y;
				if (next + 2 > args.Length
					|| !float.TryParse(args[next], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					|| !float.TryParse(args[next + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
					return null;
				}
				var position = new Vector2(x, y);
				values[i] = type == typeof(Vector2) ? position
					: type == typeof(Vector3) ? (object)(Vector3)position
					: new PointerEventData(EventSystem.current) { position = position };
				next += 2;
			} else if (type == typeof(string)) {
				values[i] = string.Join(" ", args.Skip(next));
				next = args.Length;
			} else {
				try {
					values[i] = type.IsEnum ? Enum.Parse(type, args[next])
						: Convert.ChangeType(args[next], type, CultureInfo.InvariantCulture);
				} catch (Exception) {
					return null;
				}
				next++;
			}
		}
		return next == args.Length ? values : null;
	}

	/// <summary>The value of a serialized field ("Type.field") of the scene's object of that type.</summary>
	private static object FieldOf(string target)
	{
		int dot = target.LastIndexOf('.');
		var type = TypeNamed(target.Substring(0, dot));
		return SceneBuilder.Get(Live(type), target.Substring(dot + 1));
	}

	private static Type TypeNamed(string name)
	{
		var type = typeof(HomeSceneScreenManager).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType(name);
		if (type == null) {
			throw new CommandError("unknown type: " + name);
		}
		return type;
	}

	/// <summary>The scene's active object of a component type; for another class, its static Instance.</summary>
	private static object Live(Type type)
	{
		if (typeof(Component).IsAssignableFrom(type)) {
			var found = UnityEngine.Object.FindObjectOfType(type);
			if (found == null) {
				throw new CommandError("no active " + type.Name + " in the scene");
			}
			return found;
		}
		var instance = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
		if (instance == null) {
			throw new CommandError(type.Name + " has no Instance");
		}
		return instance.GetValue(null);
	}

	/// <summary>A command that does not fit the scene (no such type, method or object).</summary>
	public class CommandError : Exception
	{
		public CommandError(string message) : base(message)
		{
		}
	}
}
