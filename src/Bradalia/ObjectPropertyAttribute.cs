namespace Bradalia {
	using System;

	/// <summary>
	/// Marks a field of a scene object component as a property, with how it is loaded.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ObjectPropertyAttribute : Attribute {
		public ObjectPropertyAttribute(SourceCCProperty.PropertyAttribute attributes) {
			Attributes = attributes;
		}

		public SourceCCProperty.PropertyAttribute Attributes { get; private set; }
	}
}
