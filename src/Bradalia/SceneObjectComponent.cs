namespace Bradalia {
	using UnityEngine;

	/// <summary>
	/// Base of the components that a scene object is built from.
	/// </summary>
	public abstract class SceneObjectComponent : MonoBehaviour {
	}
}
