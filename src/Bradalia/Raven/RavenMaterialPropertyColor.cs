/*
 * Reads and writes a color property on the material got from a target object.
 * ProcessValueComponents can keep the material's current value on chosen channels, and GetValue
 * supplies that value.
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
	/// Raven material property color.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenMaterialPropertyColor")]
	public sealed class RavenMaterialPropertyColor : RavenMaterialPropertyBase<Color>
	{
		private const int c_ValueCount = 4;

		/// <summary>
		/// One flag per channel, indexed 0 to 3 as R, G, B, A. True keeps the incoming channel. At
		/// least four entries are needed before processing.
		/// </summary>
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private bool[] m_ApplyValues = new bool[0];

		/// <summary>
		/// Reads the material once, and only if a channel is masked. Example: flags
		/// {true,false,true,true}, incoming (1,1,1,1) and material (0.2,0.3,0.4,0.5) give
		/// (1,0.3,1,1).
		/// </summary>
		protected override Color ProcessValueComponents(Color value, UnityEngine.Object targetComponent)
		{
			var hasLoadedOldValue = false;
			var oldValue = default(Color);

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

		public override Color GetValue( UnityEngine.Object targetComponent ) {
			// A null target yields (0,0,0,0) without touching any material.
			if( targetComponent == null ) {
				return default( Color );
			}

			var material = GetMaterial( targetComponent );
			return material.GetColor( m_TargetMaterialPropertyId );
		}

		protected override void SetValue( Color value, UnityEngine.Object targetComponent ) {
			if( targetComponent == null ) {
				return;
			}

			var material = GetMaterial( targetComponent );
			material.SetColor( m_TargetMaterialPropertyId, value );
		}
	}
}
