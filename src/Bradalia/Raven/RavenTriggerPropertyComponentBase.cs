namespace Bradalia.Raven {

	/// <summary>
	/// Base of the properties that act once, when their event starts.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyComponentBase")]
	public abstract class RavenTriggerPropertyComponentBase : RavenPropertyComponent {
		private bool m_Configured;

		/// <summary>
		/// True once, on the first start, when the trigger names a member of the compiled table.
		/// </summary>
		protected bool NeedsConfiguring() {
			if (m_Configured) {
				return false;
			}
			m_Configured = true;
			return TargetHash != RavenUtility.s_InvalidHash;
		}
	}
}
