/*
 * Trigger component whose OnEnter ignores the call and doesn't invoke the base.
 */
namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine.SceneManagement;
	using UnityEngine.Serialization;
	using UnityEngine.UI;
	using UnityEngine;

	public class DummyTriggerNonBase : RavenTriggerPropertyComponentBase {
		public override void OnEnter() { }
	}
}
