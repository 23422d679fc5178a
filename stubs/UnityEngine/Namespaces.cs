// Engine stand-in: namespaces that scripts import without using a type of them yet.
namespace UnityEngine.SceneManagement {
	public static class SceneManager {
	}
}

namespace UnityEngine.Serialization {
	public sealed class FormerlySerializedAsAttribute : System.Attribute {
		public FormerlySerializedAsAttribute (string oldName) {
		}
	}
}
