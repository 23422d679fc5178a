/*
 * Reads and writes one float property, by id, on the material got from a target object. Every
 * channel applies, with no masking.
 */
namespace Bradalia.Raven
{
	using System;
	using static SourceCCProperty;
	using UnityEngine.SceneManagement;
	using UnityEngine.UI;
	using UnityEngine.Serialization;
	using UnityEngine;

	/// <summary>
	/// Raven material property.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenMaterialPropertyFloat")]
	public sealed class RavenMaterialPropertyFloat : RavenMaterialPropertyBase<float>
	{
		public override float GetValue( UnityEngine.Object targetComponent ) {
			// A null target reads as zero.
			if( targetComponent == null ) {
				return 0.0f;
			}

			var material = GetMaterial( targetComponent );
			return material.GetFloat( m_TargetMaterialPropertyId );
		}

		protected override void SetValue( float value, UnityEngine.Object targetComponent ) {
			// A null target leaves everything unchanged.
			if( targetComponent == null ) {
				return;
			}

			var material = GetMaterial( targetComponent );
			material.SetFloat( m_TargetMaterialPropertyId, value );
		}
	}
}
