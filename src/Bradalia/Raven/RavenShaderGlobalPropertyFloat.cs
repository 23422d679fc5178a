/*
 * Writes a float to a global shader property, shared by all shaders.
 */
namespace Bradalia.Raven
{
	using System;
	using static SourceCCProperty;
	using UnityEngine.SceneManagement;
	using UnityEngine.Serialization;
	using UnityEngine.UI;
	using UnityEngine;

	public sealed class RavenShaderGlobalPropertyFloat : RavenShaderGlobalPropertyBase<float>
	{
		/// <summary>
		/// targetComponent is ignored, because the value is global.
		/// </summary>
		protected override void SetValue( float value, UnityEngine.Object targetComponent ) {
			Shader.SetGlobalFloat( m_TargetShaderPropertyId, value );
		}

	}
}
