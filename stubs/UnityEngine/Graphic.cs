// Engine stand-in: the base of the UI's drawn elements, with their colour and material.
namespace UnityEngine.UI {
	public class Graphic : EventSystems.UIBehaviour {
		Material m_Material;

		public Color color = Color.white;

		public RectTransform rectTransform {
			get { return (RectTransform)transform; }
		}

		public virtual Material material {
			get { return m_Material ?? (m_Material = new Material { name = name }); }
			set { m_Material = value; }
		}
	}
}
