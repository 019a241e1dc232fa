// Stand-in for Unity's engine (UnityEngine): Instantiate's copy of an object tree. Serialized fields
// (public or [SerializeField], not [NonSerialized]) are copied; references to objects inside the copied
// tree, also inside Lists, arrays and UnityEvent listeners, are pointed at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly HashSet<Type> bookkeeping = new HashSet<Type>
		{
			typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform),
		};

		internal static Object Clone(Object original)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			// Only a GameObject can be copied here: a Component throws InvalidCastException at
			// this cast, while Unity's Instantiate copies the component's GameObject and returns
			// the copied component.
			return CloneTree((GameObject)original, map);
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			var root = CreateCopy(original, null, map);
			root.objectName = original.objectName + "(Clone)";
			root.transformValue.localPositionValue = original.transformValue.position;
			root.transformValue.localRotationValue = original.transformValue.rotation;
			foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
			{
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			}
			EngineLoop.Refresh(EngineLoop.ComponentsInTree(root));
			return root;
		}

		static GameObject CreateCopy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(original.objectName, original.transformValue is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			if (parent != null)
			{
				EngineLoop.roots.Remove(go);
				go.transformValue.parentValue = parent;
				parent.children.Add(go.transformValue);
			}
			go.activeSelfValue = original.activeSelfValue;
			var t = go.transformValue;
			t.localPositionValue = original.transformValue.localPositionValue;
			t.localRotationValue = original.transformValue.localRotationValue;
			t.localScaleValue = original.transformValue.localScaleValue;
			if (t is RectTransform rect) rect.sizeDeltaValue = ((RectTransform)original.transformValue).sizeDeltaValue;
			map[original] = go;
			map[original.transformValue] = t;
			foreach (var c in original.components)
			{
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				if (c is Behaviour b) ((Behaviour)copy).enabledValue = b.enabledValue;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in original.transformValue.children)
			{
				if (!child.go.destroyed) CreateCopy(child.go, t, map);
			}
			return go;
		}

		/// <summary>Copies the serialized fields; the engine's own component types copy all their fields.</summary>
		static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			for (var type = source.GetType(); type != null && type != typeof(object) && !bookkeeping.Contains(type); type = type.BaseType)
			{
				bool engine = type.Assembly == typeof(Cloner).Assembly;
				foreach (var f in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!engine && !IsSerialized(f)) continue;
					f.SetValue(target, CopyValue(f.GetValue(source), map));
				}
			}
		}

		/// <summary>
		/// As Unity's serializer leaves a new component: serialized fields still null get an empty string,
		/// List or array, or a new UnityEvent / [Serializable] object (whose own fields get the same).
		/// </summary>
		internal static void FillDefaults(object target, int depth = 0)
		{
			for (var type = target.GetType(); type != null && type != typeof(object) && !bookkeeping.Contains(type); type = type.BaseType)
			{
				if (type.Assembly == typeof(Cloner).Assembly) continue;
				foreach (var f in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!IsSerialized(f) || f.GetValue(target) != null || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
					var t = f.FieldType;
					object value;
					if (t == typeof(string)) value = "";
					else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
					else if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null) value = Activator.CreateInstance(t, true);
					else continue;
					f.SetValue(target, value);
					if (depth < 7 && !(value is string) && !(value is IList) && !(value is UnityEventBase)) FillDefaults(value, depth + 1);
				}
			}
		}

		static bool IsSerialized(FieldInfo f)
		{
			return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializableType(f.FieldType);
		}

		internal static bool IsSerializableType(Type t)
		{
			// Every value type passes here, including custom structs without [Serializable], which
			// Unity's serializer leaves out.
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
			if (typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t)) return true;
			// Nested containers pass here, such as an array of arrays or a List of Lists, which
			// Unity does not serialize.
			if (t.IsArray) return IsSerializableType(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializableType(t.GetGenericArguments()[0]);
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
			var type = value.GetType();
			if (type.IsValueType || value is string) return value;
			if (value is Array array)
			{
				var copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (var item in (IList)value) list.Add(CopyValue(item, map));
				return list;
			}
			if (value is UnityEventBase unityEvent) return unityEvent.Clone(map);
			// Engine-held tables that Unity would not serialize (clip definitions) are shared.
			if (!IsSerializableType(type)) return value;
			var nested = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			CopyFields(value, nested, map);
			return nested;
		}
	}
}
