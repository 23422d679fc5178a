/*
 * Flag values for property attributes; MaskDefault equals Preload alone.
 */
using System;

namespace Bradalia
{
	public static class SourceCCProperty
	{
		[Flags]
		public enum PropertyAttribute
		{
			Preload = 1,
			Prefab = 2,
			Event = 4,
			MaskDefault = Preload
		}
	}
}
