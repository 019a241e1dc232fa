// Does Unity's part: what a scene file gives the objects of a scene. The scene builders (Scenes.cs)
// make the objects and set, by field name, the serialized references that the Inspector would hold;
// Fill then gives every reference left unset a fresh object, as a loaded scene has one there.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

public static class SceneBuilder
{
	private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	/// <summary>Components made through Add since the last Fill.</summary>
	private static readonly List<Component> made = new List<Component>();

	/// <summary>
	/// A new object under parent (a scene root when parent is null). Objects under a RectTransform
	/// get one too, as UI objects have.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		bool ui = parent != null && parent.transform is RectTransform;
		var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		if (parent != null) {
			go.transform.SetParent(parent.transform, false);
		}
		go.SetActive(active);
		return go;
	}

	/// <summary>A new root object with a RectTransform, the top of a UI tree (a canvas).</summary>
	public static GameObject UIRoot(string name, bool active = true)
	{
		var go = new GameObject(name, typeof(RectTransform));
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return (T)Add(go, typeof(T));
	}

	/// <summary>A new object named name under parent, holding a T.</summary>
	public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Add<T>(Obj(name, parent, active));
	}

	private static Component Add(GameObject go, Type type)
	{
		var component = go.AddComponent(type);
		made.Add(component);
		return component;
	}

	/// <summary>Sets a serialized field (public or private, on the type or a base type).</summary>
	public static void Set(object target, string field, object value)
	{
		FindField(target.GetType(), field).SetValue(target, value);
	}

	public static object Get(object target, string field)
	{
		return FindField(target.GetType(), field).GetValue(target);
	}

	/// <summary>Adds a persistent listener to a UnityEvent field, as the Inspector wires one.</summary>
	public static void Wire(object target, string field, UnityAction action)
	{
		var unityEvent = (UnityEvent)Get(target, field);
		if (unityEvent == null) {
			unityEvent = new UnityEvent();
			Set(target, field, unityEvent);
		}
		unityEvent.AddListener(action);
	}

	/// <summary>A TextInitializer on owner whose format texts are the given key / Text pairs.</summary>
	public static TextInitializer FormatTexts(GameObject owner, params (string key, UnityEngine.UI.Text text)[] pairs)
	{
		var list = new List<TextInitializer.KeyTextPair>();
		foreach (var pair in pairs) {
			list.Add(new TextInitializer.KeyTextPair { key = pair.key, text = pair.text, format = true });
		}
		var textInitializer = Add<TextInitializer>("TextInitializer", owner);
		Set(textInitializer, "keyTextPairList", list);
		return textInitializer;
	}

	/// <summary>
	/// Gives every serialized field still unset on the components made since the last Fill (and
	/// on those it makes itself) what a scene file would: a component of that type on the same
	/// object when there is one, otherwise a new child object named after the field holding one;
	/// a child object for a GameObject; an empty list, array or UnityEvent; "" for a string.
	/// Assets (sprites, clips) stay unset.
	/// </summary>
	public static void Fill()
	{
		for (int i = 0; i < made.Count; i++) {
			var component = made[i];
			for (var type = component.GetType(); type != null && type.Assembly != typeof(Component).Assembly; type = type.BaseType) {
				foreach (var field in type.GetFields(FIELDS)) {
					if (IsSerialized(field) && field.GetValue(component) == null) {
						field.SetValue(component, Fresh(component, field.Name, field.FieldType));
					}
				}
			}
		}
		made.Clear();
	}

	private static bool IsSerialized(FieldInfo field)
	{
		return !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false)
			&& (field.IsPublic || field.IsDefined(typeof(SerializeField), true));
	}

	private static object Fresh(Component owner, string name, Type type)
	{
		if (type == typeof(string)) {
			return string.Empty;
		}
		if (type == typeof(GameObject)) {
			return Obj(name, owner.gameObject);
		}
		if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) {
			var own = owner.GetComponent(type);
			return own != null ? own : Add(Obj(name, owner.gameObject), type);
		}
		if (type.IsArray) {
			return Array.CreateInstance(type.GetElementType(), 0);
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
			return Activator.CreateInstance(type);
		}
		if (type.Namespace == "UnityEngine.Events" && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null) {
			return Activator.CreateInstance(type);
		}
		return null;
	}

	private static FieldInfo FindField(Type type, string name)
	{
		for (var t = type; t != null; t = t.BaseType) {
			var field = t.GetField(name, FIELDS);
			if (field != null) {
				return field;
			}
		}
		throw new MissingFieldException(type.Name, name);
	}
}
