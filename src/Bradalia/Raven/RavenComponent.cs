/*
 * Abstract base for sequencer parts such as tracks. It adds nothing beyond SceneObjectComponent
 * and its ObjectClass attribute.
 */
namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine;
	using UnityEngine.SceneManagement;
	using UnityEngine.Serialization;
	using UnityEngine.UI;

	/// <summary>
	/// Raven component.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenComponent")]
	public abstract class RavenComponent : SceneObjectComponent {
		protected RavenComponent() {

		}
	}
}
