namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine.SceneManagement;
	using UnityEngine.Serialization;
	using UnityEngine.UI;
	using UnityEngine;

	/// <summary>
	/// Raven audio track.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenAudioTrack")]
	public sealed class RavenAudioTrack : RavenTrack {

	}
}
