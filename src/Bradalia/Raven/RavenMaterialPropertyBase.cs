/*
 * Animates a property of the material that its target draws with, by the material's property id.
 * Subclasses read and write the value; ProcessValueComponents may keep some of the material's
 * current components.
 */
namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine;

	[ObjectClass("Bradalia::Raven::RavenMaterialPropertyBase")]
	public abstract class RavenMaterialPropertyBase<T> : RavenAnimationDataPropertyBase<T> {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		protected int m_TargetMaterialPropertyId;

		/// <summary>
		/// The material itself, a renderer's or UI graphic's material, or that of the renderer or
		/// graphic on a game object.
		/// </summary>
		protected Material GetMaterial(Object targetComponent) {
			Material material = targetComponent as Material;
			if (material != null) {
				return material;
			}
			GameObject gameObject = targetComponent as GameObject;
			Component component = gameObject != null ? gameObject.transform : targetComponent as Component;
			Renderer renderer = component.GetComponent<Renderer>();
			return renderer != null ? renderer.material : component.GetComponent<UnityEngine.UI.Graphic>().material;
		}

		public abstract T GetValue(Object targetComponent);

		protected abstract void SetValue(T value, Object targetComponent);

		protected override void Configure() {
		}

		protected virtual T ProcessValueComponents(T value, Object targetComponent) {
			return value;
		}

		protected override T ReadValue(Object targetComponent) {
			return GetValue(targetComponent);
		}

		protected override void WriteValue(T value, Object targetComponent) {
			SetValue(ProcessValueComponents(value, targetComponent), targetComponent);
		}
	}
}
