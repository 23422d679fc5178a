// Engine stand-in: the attributes that scripts put on their fields.
using System;

namespace UnityEngine {
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute {
		public readonly string header;

		public HeaderAttribute (string header) {
			this.header = header;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}
}
