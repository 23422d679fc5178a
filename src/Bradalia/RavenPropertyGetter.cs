namespace Bradalia
{
	namespace Raven
	{
		using Object = UnityEngine.Object;
		
		/// Defines a delegate to a function which takes an Object and returns
		/// the value of the objects type.
		public delegate T RavenPropertyGetter<T>(Object component);
	}
}
