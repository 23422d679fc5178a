// Engine stand-in: pointer events, delivered to the active components that implement the handlers, and
// a click to those of the object clicked.
namespace UnityEngine.EventSystems {
	public class PointerEventData {
		public Vector2 position;
		public Vector2 pressPosition;
		public Vector2 delta;
	}

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}

	public interface IDragHandler {
		void OnDrag (PointerEventData eventData);
	}

	public interface IEndDragHandler {
		void OnEndDrag (PointerEventData eventData);
	}

	public interface IPointerClickHandler {
		void OnPointerClick (PointerEventData eventData);
	}
}
