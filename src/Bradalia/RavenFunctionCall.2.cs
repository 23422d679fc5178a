namespace Bradalia
{
	namespace Raven
	{
		using Object = UnityEngine.Object;
		
		/// Delegate to a function call style track call back.
		public delegate void RavenFunctionCall(Object component);
	}
}
