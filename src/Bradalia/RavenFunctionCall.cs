/*
 * Declares delegate types for function-call style track callbacks: each takes a UnityEngine Object
 * first, then zero to ten typed values. The generic forms share one name and differ only in
 * type-parameter count, which C# permits, so a caller picks the form matching its argument count.
 */
namespace Bradalia
{
	namespace Raven
	{
		namespace Compiler
		{
			using Object = UnityEngine.Object;
			
			/// Delegate to a function call style track call back.
			public delegate void RavenFunctionCall(Object component);

			/// <summary>
			/// Object here is UnityEngine.Object through the alias above, not System.Object; value0
			/// follows the component.
			/// </summary>
			public delegate void RavenFunctionCall<T0>(
				Object component, T0 value0);

			public delegate void RavenFunctionCall<T0, T1>(
				Object component, T0 value0, T1 value1);

			public delegate void RavenFunctionCall<T0, T1, T2>(
				Object component, T0 value0, T1 value1, T2 value2);

			public delegate void RavenFunctionCall<T0, T1, T2, T3>(
				Object component, T0 value0, T1 value1, T2 value2, T3 value3);
				
			/// <summary>
			/// Value parameters keep their declaration order, so value0 is always the first typed
			/// argument after the component.
			/// </summary>
			public delegate void RavenFunctionCall<T0, T1, T2, T3, T4>(
				Object component, T0 value0, T1 value1, T2 value2, T3 value3, 
				T4 value4);

			public delegate void RavenFunctionCall<T0, T1, T2, T3, T4, T5>(
				Object component, T0 value0, T1 value1, T2 value2, T3 value3, 
				T4 value4, T5 value5);
				
			public delegate void RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6>(
				Object component, T0 value0, T1 value1, T2 value2, T3 value3, 
				T4 value4, T5 value5, T6 value6);
				
			public delegate void RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7>(
				Object component, T0 value0, T1 value1, T2 value2, T3 value3, 
				T4 value4, T5 value5, T6 value6, T7 value7);
				
			public delegate void RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7, T8>(
				Object component, T0 value0, T1 value1, T2 value2, T3 value3, 
				T4 value4, T5 value5, T6 value6, T7 value7, T8 value8);

			/// <summary>
			/// This is the largest form, with ten values; no form here accepts more.
			/// </summary>
			public delegate void RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9>(
				Object component, T0 value0, T1 value1, T2 value2, T3 value3, 
				T4 value4, T5 value5, T6 value6, T7 value7, T8 value8, T9 value9);
		}
	}
}
