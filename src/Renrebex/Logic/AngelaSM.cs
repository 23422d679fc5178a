namespace Renrebex.Logic {
	/// <summary>
	/// The generated table of Angela's state machine: its enums, of which no state is named yet.
	/// </summary>
	public static class AngelaSM {
		public static class Enum {
		}
	}
}
