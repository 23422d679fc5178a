namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine.SceneManagement;
	using UnityEngine.Serialization;
	using UnityEngine.UI;
	using UnityEngine;

	/// <summary>
	/// Raven property track.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenPropertyTrack")]
	public sealed class RavenPropertyTrack : RavenTrack {

	}
}
