// Engine stand-in: the base of the UI's components, with its messages as overridable methods.
namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour {
		public virtual bool IsActive () {
			return isActiveAndEnabled;
		}

		protected virtual void Awake () {
		}

		protected virtual void Start () {
		}

		protected virtual void OnEnable () {
		}

		protected virtual void OnDisable () {
		}
	}
}
