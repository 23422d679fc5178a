namespace Bradalia.Raven {

	/// <summary>
	/// Base of the properties that act once, when their event starts.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyComponentBase")]
	public abstract class RavenTriggerPropertyComponentBase : RavenPropertyComponent {
	}
}
