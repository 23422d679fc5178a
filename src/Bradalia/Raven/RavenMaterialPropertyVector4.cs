/*
 * Reads and writes a Vector4 property on a target's material. ProcessValueComponents can keep the
 * material's current value on chosen components, and GetValue supplies it.
 */
namespace Bradalia.Raven
{
	using static SourceCCProperty;
	using System;
	using UnityEngine;
	using UnityEngine.SceneManagement;
	using UnityEngine.Serialization;
	using UnityEngine.UI;

	/// <summary>
	/// Raven material property vector4.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenMaterialPropertyVector4")]
	public sealed class RavenMaterialPropertyVector4 : RavenMaterialPropertyBase<Vector4>
	{
		private const int c_ValueCount = 4;

		/// <summary>
		/// One flag per component, indexed 0 to 3 as x, y, z, w. True keeps the incoming component.
		/// At least four entries are needed.
		/// </summary>
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private bool[] m_ApplyValues = new bool[0];

		/// <summary>
		/// GetValue runs at most once, and only if a component is masked. Example: flags
		/// {false,true,true,true}, incoming (5,6,7,8) and material (1,2,3,4) give (1,6,7,8).
		/// </summary>
		protected override Vector4 ProcessValueComponents(Vector4 value, UnityEngine.Object targetComponent)
		{
			var hasLoadedOldValue = false;
			var oldValue = default(Vector4);

			for (int i = 0; i < c_ValueCount; ++i)
			{
				if (!m_ApplyValues[i])
				{
					if (!hasLoadedOldValue)
					{
						hasLoadedOldValue = true;
						oldValue = GetValue(targetComponent);
					}
					value[i] = oldValue[i];
				}
			}

			return value;
		}

		public override Vector4 GetValue( UnityEngine.Object targetComponent ) {
			if( targetComponent == null ) {
				// A null target yields (0,0,0,0).
				return default( Vector4 );
			}

			var material = GetMaterial( targetComponent );
			return material.GetVector( m_TargetMaterialPropertyId );
		}

		protected override void SetValue( Vector4 value, UnityEngine.Object targetComponent ) {
			if( targetComponent == null ) {
				return;
			}

			var material = GetMaterial( targetComponent );
			material.SetVector( m_TargetMaterialPropertyId, value );
		}
	}
}
