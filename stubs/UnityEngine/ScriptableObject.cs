// Engine stand-in: a data asset that scripts derive from.
namespace UnityEngine {
	public class ScriptableObject : Object {
	}
}
