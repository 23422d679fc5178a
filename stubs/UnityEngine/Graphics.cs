// Engine stand-in: assets and components that draw; nothing is drawn.
namespace UnityEngine {
	public class RectOffset {
		public int left;
		public int right;
		public int top;
		public int bottom;
	}

	public class Sprite : Object {
		Texture2D m_Texture;

		/// The atlas the sprite is cut from: a blank placeholder.
		public Texture2D texture {
			get { return m_Texture ?? (m_Texture = new Texture2D { name = "atlas" }); }
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class CanvasGroup : Component {
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public class Canvas : Behaviour {
		public Camera worldCamera;
	}

	public class AnimationClip : Object {
	}

	public enum AnimationBlendMode {
		Blend,
		Additive
	}

	/// The state of one of an animation's clips: where it stands and how it plays.
	public class AnimationState {
		public AnimationClip clip;
		public AnimationBlendMode blendMode;
		public float speed = 1f;
		public float time;
		public float normalizedTime;
	}

	/// Plays clips, each by its state; clips are scene content, so a state has a blank clip.
	public class Animation : Behaviour {
		readonly System.Collections.Generic.Dictionary<string, AnimationState> m_States = new System.Collections.Generic.Dictionary<string, AnimationState> ();

		public AnimationClip clip;

		public AnimationState this [string name] {
			get {
				AnimationState state;
				if (!m_States.TryGetValue (name, out state)) {
					state = new AnimationState { clip = new AnimationClip { name = name } };
					m_States [name] = state;
				}
				return state;
			}
		}

		/// Puts the object in the pose of the clips' times; clips move nothing here.
		public void Sample () {
		}

		public void Stop () {
		}

		/// Sets the clips' times back to 0.
		public void Rewind () {
			foreach (AnimationState state in m_States.Values) {
				state.time = 0f;
			}
		}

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

	/// No particle is drawn: the system keeps its settings.
	public class ParticleSystem : Component {
		public uint randomSeed;
		public float startSize = 1f;
		public float startRotation;
		public float startDelay;
		public Color startColor = Color.white;

		public void Play () {
		}

		public void Play (bool withChildren) {
		}

		public void Stop () {
		}

		public void Stop (bool withChildren) {
		}

		public void Pause (bool withChildren) {
		}

		public void Simulate (float time) {
		}

		public void Clear () {
		}

		public void Clear (bool withChildren) {
		}

		public void Emit (int count) {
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

	/// A click on an interactable button calls its listeners.
	public class Button : Selectable, EventSystems.IPointerClickHandler {
		public class ButtonClickedEvent : Events.UnityEvent {
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public void OnPointerClick (EventSystems.PointerEventData eventData) {
			if (interactable) {
				onClick.Invoke ();
			}
		}
	}

	public class Shadow : EventSystems.UIBehaviour {
		public Color effectColor = new Color (0f, 0f, 0f, 0.5f);
		public Vector2 effectDistance = new Vector2 (1f, -1f);
	}

	public class LayoutElement : EventSystems.UIBehaviour {
		public float preferredHeight = -1f;
	}

	public class HorizontalOrVerticalLayoutGroup : EventSystems.UIBehaviour {
		public RectOffset padding = new RectOffset ();
		public float spacing;
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup {
	}

	public class ContentSizeFitter : EventSystems.UIBehaviour {
		/// Nothing is laid out: the size stays as it is.
		public void SetLayoutVertical () {
		}
	}

	/// Scrolls its content sideways with the finger; the screen is its viewport.
	public class ScrollRect : EventSystems.UIBehaviour, EventSystems.IDragHandler, EventSystems.IEndDragHandler {
		public class ScrollRectEvent : Events.UnityEvent<Vector2> {
		}

		Vector2 m_NormalizedPosition;

		public RectTransform content;

		public ScrollRectEvent onValueChanged = new ScrollRectEvent ();

		public Vector2 normalizedPosition {
			get { return m_NormalizedPosition; }
			set {
				m_NormalizedPosition = value;
				onValueChanged.Invoke (value);
			}
		}

		/// Made without its prefab, it gets its content object.
		protected override void Awake () {
			if (content == null) {
				GameObject contentObject = new GameObject ("Content");
				contentObject.transform.SetParent (transform, false);
				content = contentObject.AddComponent<RectTransform> ();
			}
		}

		/// The content's part wider than the screen spans the normalized position.
		public virtual void OnDrag (EventSystems.PointerEventData eventData) {
			float hidden = content.sizeDelta.x - Screen.width;
			if (hidden > 0f) {
				normalizedPosition = new Vector2 (Mathf.Clamp01 (normalizedPosition.x - eventData.delta.x / hidden), normalizedPosition.y);
			}
		}

		public virtual void OnEndDrag (EventSystems.PointerEventData eventData) {
		}
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent {
		event UnityAction m_Calls;

		public void AddListener (UnityAction call) {
			m_Calls += call;
		}

		public void Invoke () {
			if (m_Calls != null) {
				m_Calls ();
			}
		}
	}

	public class UnityEvent<T0> {
		event UnityAction<T0> m_Calls;

		public void AddListener (UnityAction<T0> call) {
			m_Calls += call;
		}

		public void RemoveListener (UnityAction<T0> call) {
			m_Calls -= call;
		}

		public void Invoke (T0 arg0) {
			if (m_Calls != null) {
				m_Calls (arg0);
			}
		}
	}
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
