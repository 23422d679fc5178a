using UnityEngine;

namespace Bradalia
{
	namespace Raven
	{
		/// <summary>
		/// order nr for trigger point type indicates the order
		/// in which to call them at the same point in time.
		/// </summary>
		public enum ERavenEventTriggerPointType
		{
			Start = 1000,
			Process = 2000,
			Pause = 3000,
			Bookmark = 4000,
			Barrier = 5000,
			End = 6000
		}
	}
}
