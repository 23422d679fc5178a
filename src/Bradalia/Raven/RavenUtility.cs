namespace Bradalia.Raven {

	public static class RavenUtility {
		/// <summary>
		/// The key of a property that names no member.
		/// </summary>
		public const ulong s_InvalidHash = 0uL;
	}
}
