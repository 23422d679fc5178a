namespace Bradalia {
	using System;

	/// <summary>
	/// Names the class of a scene object component as the authoring tool knows it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ObjectClassAttribute : Attribute {
		public ObjectClassAttribute(string name) {
			Name = name;
		}

		public string Name { get; private set; }
	}
}
