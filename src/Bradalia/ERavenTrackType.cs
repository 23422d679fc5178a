/*
 * Lists three kinds of Raven track: bookmark, property and audio.
 */
using UnityEngine;

namespace Bradalia
{
	namespace Raven
	{
		public enum ERavenTrackType
		{
			BookmarkTrack,
			PropertyTrack,
			AudioTrack
		}
	}
}
