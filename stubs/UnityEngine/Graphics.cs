// Engine stand-in: assets and components that draw; nothing is drawn.
namespace UnityEngine {
	public class Sprite : Object {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class SpriteRenderer : Renderer {
	}

	public class CanvasGroup : Component {
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public class Canvas : Behaviour {
		public Camera worldCamera;
	}

	public class Animation : Behaviour {
		public bool Play () {
			return true;
		}

		public bool Play (string animationName) {
			return true;
		}
	}

	public class Animator : Behaviour {
		public static int StringToHash (string name) {
			return name.GetHashCode ();
		}

		public void Play (int stateNameHash) {
		}
	}

	public class ParticleSystem : Component {
		public void Play () {
		}

		public void Play (bool withChildren) {
		}

		public void Stop () {
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Graphic {
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class RawImage : Graphic {
		public Texture texture;
	}

	public class Selectable : EventSystems.UIBehaviour {
		public bool interactable = true;
	}

	public class Shadow : EventSystems.UIBehaviour {
	}

	public class LayoutElement : EventSystems.UIBehaviour {
	}

	public class HorizontalOrVerticalLayoutGroup : EventSystems.UIBehaviour {
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup {
	}

	public class ContentSizeFitter : EventSystems.UIBehaviour {
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction ();
}

namespace UnityEngine.Assertions {
	public static class Assert {
		public static void IsTrue (bool condition) {
			if (!condition) {
				Debug.LogError ("Assertion failed");
			}
		}
	}
}
