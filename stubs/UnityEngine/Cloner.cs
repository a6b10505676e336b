// Stand-in for the Unity engine: what Object.Instantiate does, a deep copy of a hierarchy whose references into it point at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Instantiate's copy: CreateTree first builds a new object and component for each original,
	/// mapped by reference, and only then does CopyFields fill the new components, so a reference
	/// to any part of the hierarchy, even a later sibling, finds its copy. Objects outside it stay
	/// shared, and arrays, lists and plain classes are copied once each through the same map, so
	/// shared ones stay shared. Activation comes last, once every field is set.
	/// </summary>
	internal static class Cloner
	{
		static readonly object Skip = new object();
		static readonly Assembly s_StandIns = typeof(Object).Assembly;

		internal static Object Clone(Object original)
		{
			GameObject root = original as GameObject ?? ((Component)original).m_GameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			GameObject clone = CreateTree(root, null, map, pairs);
			clone.SetName(root.GetName() + "(Clone)");
			clone.m_Transform.localPosition = root.m_Transform.position;
			foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
			if (clone.m_ActiveSelf) Lifecycle.Activate(clone);
			return (Object)map[original];
		}

		// New objects and components (constructors run, no lifecycle yet), linked as the original.
		static GameObject CreateTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject(src.GetName()) { tag = src.tag };
			go.m_ActiveSelf = src.m_ActiveSelf;
			Transform t = go.m_Transform;
			t.localPosition = src.m_Transform.localPosition;
			t.localScale = src.m_Transform.localScale;
			if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
			map[src] = go;
			map[src.m_Transform] = t;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = go;
				go.m_Components.Add(nc);
				map[c] = nc;
				pairs.Add((c, nc));
			}
			foreach (Transform child in src.m_Transform.m_Children) CreateTree(child.m_GameObject, t, map, pairs);
			return go;
		}

		// Scripts: the fields Unity serializes (public or [SerializeField]); stand-in components: all fields. Delegates stay as constructed.
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).m_Enabled = b.m_Enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool standIn = t.Assembly == s_StandIns;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsDefined(typeof(NonSerializedAttribute))) continue;
					if (!standIn && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField))))) continue;
					object value = CopyValue(f.GetValue(from), map);
					if (value != Skip) f.SetValue(to, value);
				}
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
			Type type = value.GetType();
			if (type.IsValueType || value is string) return value;
			if (map.TryGetValue(value, out object done)) return done;
			if (value is Delegate d) return CopyDelegate(d, map);
			if (value is Array array)
			{
				var copy = Array.CreateInstance(type.GetElementType(), array.Length);
				map[value] = copy;
				for (int i = 0; i < array.Length; i++) copy.SetValue(Element(array.GetValue(i), map), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(type);
				map[value] = copy;
				foreach (object item in (IList)value) copy.Add(Element(item, map));
				return copy;
			}
			if (!IsPlainSerializable(type)) return Skip;
			object plain = RuntimeHelpers.GetUninitializedObject(type);
			map[value] = plain;
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(plain, Element(f.GetValue(value), map));
			return plain;
		}

		// A copied value, or the item itself where it is not copied.
		static object Element(object item, Dictionary<object, object> map)
		{
			object v = CopyValue(item, map);
			return v == Skip ? item : v;
		}

		// A [Serializable] class of the game, or any class of the stand-ins (an EventDelegate, say): copied field by field.
		static bool IsPlainSerializable(Type type)
		{
			if (type.Assembly == s_StandIns) return true;
			return type.IsDefined(typeof(SerializableAttribute), false) && !type.Assembly.GetName().Name.StartsWith("System");
		}

		// A delegate on an object of the hierarchy now calls the copy.
		static Delegate CopyDelegate(Delegate d, Dictionary<object, object> map)
		{
			Delegate result = null;
			foreach (Delegate part in d.GetInvocationList())
			{
				Delegate p = part;
				if (part.Target is Object o && map.TryGetValue(o, out object target))
					p = Delegate.CreateDelegate(d.GetType(), target, part.Method);
				result = Delegate.Combine(result, p);
			}
			return result;
		}
	}
}
