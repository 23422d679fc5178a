// Engine stand-in: what loading a scene or prefab and instantiating an object do to a script's fields.
// A null serialized reference field gets a fresh object when a component is added (components on a new
// child GameObject named after the field, assets as blank placeholders, serializable plain objects and
// lists as new empty ones, filled the same way, as are null elements of pre-sized arrays and lists);
// Instantiate copies a whole
// hierarchy with its serialized field values, pointing references inside it at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	internal static class SceneLoading {
		const int MaxDepth = 12;

		static IEnumerable<FieldInfo> SerializedFields (Type type) {
			for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType) {
				foreach (FieldInfo field in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					bool serialized = field.IsPublic ? !field.IsDefined (typeof(NonSerializedAttribute), false) : field.IsDefined (typeof(SerializeField), true);
					if (serialized && !field.IsInitOnly) {
						yield return field;
					}
				}
			}
		}

		internal static void Fill (object target, List<Component> chain) {
			Fill (target, chain, target as Component, null, 0);
		}

		/// Serializable plain objects are filled inline, as the engine stores them in the scene; their
		/// assets are named after the field path.
		static void Fill (object target, List<Component> chain, Component owner, string prefix, int depth) {
			if (target is Component) {
				chain = new List<Component> (chain) { (Component)target };
			}
			foreach (FieldInfo field in SerializedFields (target.GetType ())) {
				Type type = field.FieldType;
				string name = prefix == null ? field.Name : prefix + "." + field.Name;
				object value = field.GetValue (target);
				if (type.IsArray) {
					Array array = (Array)value ?? Array.CreateInstance (type.GetElementType (), 0);
					for (int i = 0; i < array.Length; ++i) {
						if (array.GetValue (i) == null) {
							array.SetValue (Make (type.GetElementType (), name + i, owner, chain, depth), i);
						}
					}
					field.SetValue (target, array);
				} else if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof(List<>)) {
					IList list = (IList)value ?? (IList)Activator.CreateInstance (type);
					for (int i = 0; i < list.Count; ++i) {
						if (list [i] == null) {
							list [i] = Make (type.GetGenericArguments () [0], name + i, owner, chain, depth);
						}
					}
					field.SetValue (target, list);
				} else if (value == null) {
					field.SetValue (target, Make (type, name, owner, chain, depth));
				} else if (IsPlainSerializable (type) && depth < MaxDepth) {
					Fill (value, chain, owner, name, depth + 1);
				}
			}
		}

		static bool IsPlainSerializable (Type type) {
			return type.IsClass && !typeof(Object).IsAssignableFrom (type) && type.IsDefined (typeof(SerializableAttribute), false)
				&& type.Assembly != typeof(Object).Assembly && !type.IsAbstract && type != typeof(string);
		}

		static object Make (Type type, string name, Component owner, List<Component> chain, int depth) {
			if (IsPlainSerializable (type)) {
				if (depth >= MaxDepth) {
					return null;
				}
				object plain = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance (type, true)
					: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject (type);
				Fill (plain, chain, owner, name, depth + 1);
				return plain;
			}
			if (!typeof(Object).IsAssignableFrom (type) || type == typeof(Object) || type.IsAbstract || chain.Count > MaxDepth) {
				return null;
			}
			for (int i = chain.Count - 1; i >= 0; --i) {
				if (type.IsInstanceOfType (chain [i])) {
					return chain [i];
				}
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom (type)) {
				GameObject child = new GameObject (name);
				if (owner != null) {
					child.transform.SetParent (owner.transform, false);
				}
				if (type == typeof(GameObject)) {
					return child;
				}
				return Engine.AddComponent (child, type, true, chain);
			}
			Object asset = (Object)Activator.CreateInstance (type, true);
			asset.name = name;
			if (asset is ScriptableObject) {
				Fill (asset, chain);
			}
			return asset;
		}

		internal static Object Clone (Object original, Transform parent) {
			GameObject gameObject = original as GameObject;
			Component component = original as Component;
			if (gameObject == null && component == null) {
				Object copy = (Object)Activator.CreateInstance (original.GetType (), true);
				copy.name = original.name + "(Clone)";
				CopyFields (original, copy, new Dictionary<Object, Object> ());
				return copy;
			}
			GameObject source = gameObject ?? component.gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject clone = CloneTree (source, map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>> (map)) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields (pair.Key, pair.Value, map);
				}
			}
			if (parent != null) {
				clone.transform.SetParent (parent, false);
			}
			if (source.activeSelf) {
				clone.SetActive (true);
			}
			return map [original];
		}

		/// Copies the tree inactive at its root, so that no message is sent before the fields are copied.
		static GameObject CloneTree (GameObject source, Dictionary<Object, Object> map) {
			GameObject clone = new GameObject (source.name);
			clone.SetActive (false);
			map [source] = clone;
			map [source.transform] = clone.transform;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component component in source.m_Components) {
				if (!(component is Transform)) {
					Component copy = Engine.AddComponent (clone, component.GetType (), false, null);
					if (component is Behaviour) {
						((Behaviour)copy).enabled = ((Behaviour)component).enabled;
					}
					map [component] = copy;
				}
			}
			foreach (Transform child in source.transform.m_Children) {
				GameObject childClone = CloneTree (child.gameObject, map);
				childClone.transform.SetParent (clone.transform, false);
				childClone.SetActive (child.gameObject.activeSelf);
			}
			return clone;
		}

		static void CopyFields (object source, object target, Dictionary<Object, Object> map) {
			foreach (FieldInfo field in SerializedFields (source.GetType ())) {
				field.SetValue (target, Remap (field.GetValue (source), map));
			}
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			Object obj = value as Object;
			if (obj != null) {
				Object mapped;
				return map.TryGetValue (obj, out mapped) ? mapped : obj;
			}
			Array array = value as Array;
			if (array != null) {
				Array copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; ++i) {
					copy.SetValue (Remap (copy.GetValue (i), map), i);
				}
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType ().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list) {
					copy.Add (Remap (item, map));
				}
				return copy;
			}
			return value;
		}
	}
}
