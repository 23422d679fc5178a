// Engine stand-in: a data asset that scripts derive from.
using System;

namespace UnityEngine {
	public class ScriptableObject : Object {
		public static ScriptableObject CreateInstance (Type type) {
			ScriptableObject instance = (ScriptableObject)Activator.CreateInstance (type, true);
			instance.name = type.Name;
			return instance;
		}

		public static T CreateInstance<T> () where T : ScriptableObject {
			return (T)CreateInstance (typeof(T));
		}
	}
}
