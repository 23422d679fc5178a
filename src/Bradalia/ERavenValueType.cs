using UnityEngine;

namespace Bradalia
{
	namespace Raven
	{
		public enum ERavenValueType
		{
			Constant, //used for float & vec3 values
			Range, //used for vec3 values only
			Current, //used for float & vec3 values with relative animation types only
		}
	}
}
