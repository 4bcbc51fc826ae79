// Stand-in for the Unity engine: Instantiate's copying (a whole hierarchy with its components; references into the copy point at the copy). Not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		internal static Object Clone(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy = (Object)CopyPlain(original, new Dictionary<object, object>(), 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool wasDeferred = World.deferAwake;
			World.deferAwake = true;
			GameObject root;
			try
			{
				root = CopyHierarchy(source, null, map);
				foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				{
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map, 0);
				}
			}
			finally
			{
				World.deferAwake = wasDeferred;
			}
			root.name = source.name + "(Clone)";
			root.transform.localPosition = source.transform.position;
			root.transform.localRotation = source.transform.rotation;
			World.SyncHierarchy(root);
			return (Object)map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			copy.activeFlag = source.activeFlag;
			copy.layer = source.layer;
			Transform st = source.transform, ct = copy.transform;
			map[st] = ct;
			if (parent != null) ct.SetParent(parent, false);
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = World.CreateComponent(c.GetType());
				Behaviour b = c as Behaviour;
				if (b != null) ((Behaviour)cc).enabledFlag = b.enabledFlag;
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in st.children)
			{
				if (!child.destroyed) CopyHierarchy(child.gameObject, ct, map);
			}
			return copy;
		}

		static List<FieldInfo> FieldsOf(Type type)
		{
			List<FieldInfo> list;
			if (fieldCache.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				// Private fields are copied as well as public ones, and so are readonly fields of
				// value type. Unity's Instantiate carries only serialized fields: public or marked
				// SerializeField, and never readonly ones. It leaves the rest as the new object's
				// constructor sets them.
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsInitOnly && !f.FieldType.IsValueType) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					list.Add(f);
				}
			}
			fieldCache[type] = list;
			return list;
		}

		static void CopyFields(object source, object target, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in FieldsOf(source.GetType()))
			{
				object value = f.GetValue(source);
				bool copied;
				object result = CopyValue(value, f.FieldType, map, depth, out copied);
				if (copied) f.SetValue(target, result);
			}
		}

		// Copies one field value as the engine's serializer would carry it; copied is false for values left as the new object's constructor made them.
		static object CopyValue(object value, Type declared, Dictionary<object, object> map, int depth, out bool copied)
		{
			copied = true;
			if (value == null) return null;
			Type type = value.GetType();
			if (value is Object)
			{
				object mapped;
				return map.TryGetValue(value, out mapped) ? mapped : value;
			}
			if (type.IsValueType || value is string) return value;
			if (depth > 7)
			{
				copied = false;
				return null;
			}
			if (type.IsArray)
			{
				Array array = (Array)value;
				Type element = type.GetElementType();
				Array copy = Array.CreateInstance(element, array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					bool ok;
					object v = CopyValue(array.GetValue(i), element, map, depth + 1, out ok);
					copy.SetValue(ok ? v : array.GetValue(i), i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)value;
				IList copy = (IList)Activator.CreateInstance(type);
				Type element = type.GetGenericArguments()[0];
				foreach (object item in list)
				{
					bool ok;
					object v = CopyValue(item, element, map, depth + 1, out ok);
					copy.Add(ok ? v : item);
				}
				return copy;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && (type.Namespace == null || !type.Namespace.StartsWith("System")))
			{
				return CopyPlain(value, map, depth + 1);
			}
			copied = false;
			return null;
		}

		static object CopyPlain(object value, Dictionary<object, object> map, int depth)
		{
			Type type = value.GetType();
			object copy;
			try
			{
				copy = Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
				copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			}
			CopyFields(value, copy, map, depth);
			return copy;
		}
	}
}
