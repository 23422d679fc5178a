/*
 * Animates a global shader property, by its property id; the target takes no part.
 */
namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine;

	[ObjectClass("Bradalia::Raven::RavenShaderGlobalPropertyBase")]
	public abstract class RavenShaderGlobalPropertyBase<T> : RavenAnimationDataPropertyBase<T> {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		protected int m_TargetShaderPropertyId;

		protected abstract void SetValue(T value, Object targetComponent);

		protected override void Configure() {
		}

		protected override void WriteValue(T value, Object targetComponent) {
			SetValue(value, targetComponent);
		}
	}
}
