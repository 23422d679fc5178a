using UnityEngine;

namespace Bradalia
{
	namespace Raven
	{
		public enum ERavenAnimationPropertyType
		{
			Set,
			Add,
			RelativeAdd, //to the old value of the property before the animation start
			Multiply,
			RelativeMultiply //to the old value of the property before the animation starts
		};
	}
}
