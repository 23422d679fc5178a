namespace Bradalia
{
	namespace Raven
	{
		namespace Internal
		{
			using System;
			
			/// A collection of flags which define behaviour of a track.
			[Flags]
			public enum RavenEventFlags
			{
				Enabled = 1,
				TrackEnabled = 2,
				Default = Enabled | TrackEnabled
			}
		}
	}
}
