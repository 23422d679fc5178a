namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine.SceneManagement;
	using UnityEngine.Serialization;
	using UnityEngine.UI;
	using UnityEngine;

	/// <summary>
	/// Raven bookmark track.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenBookmarkTrack")]
	public sealed class RavenBookmarkTrack : RavenTrack {

	}
}
