/*
 * Lists three kinds of Raven event: bookmark, trigger and continuous.
 */
using UnityEngine;

namespace Bradalia
{
	namespace Raven
	{
		public enum ERavenEventType
		{
			Bookmark,
			Trigger,
			Continuous
		};
	}
}
