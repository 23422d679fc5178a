namespace Bradalia
{
	namespace Raven
	{
		using Object = UnityEngine.Object;
		
		/// Defines a delegate to a function which takes and Object and its typed value and
		/// sets the same.
		public delegate void RavenPropertySetter<T>(Object component, T value);
	}
}
