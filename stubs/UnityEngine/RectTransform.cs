// Engine stand-in: the transform of UI objects, with its anchored position and size.
namespace UnityEngine {
	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
		public Vector2 pivot = new Vector2 (0.5f, 0.5f);
	}
}
