// Engine stand-in: position, rotation and scale in a hierarchy of parents and children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> m_Children = new List<Transform> ();
		Transform m_Parent;

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return m_Parent; }
			set { SetParent (value, true); }
		}

		public void SetParent (Transform newParent, bool worldPositionStays = true) {
			if (m_Parent == newParent) {
				return;
			}
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			if (!ReferenceEquals (m_Parent, null)) {
				m_Parent.m_Children.Remove (this);
			}
			m_Parent = newParent;
			if (newParent != null) {
				newParent.m_Children.Add (this);
			}
			if (worldPositionStays) {
				position = worldPosition;
				localRotation = newParent == null ? worldRotation : Quaternion.Inverse (newParent.rotation) * worldRotation;
				Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3 (Divide (worldScale.x, parentScale.x), Divide (worldScale.y, parentScale.y), Divide (worldScale.z, parentScale.z));
			}
			Engine.OnActivityChanged (gameObject, wasActive);
		}

		static float Divide (float value, float by) {
			return by == 0f ? value : value / by;
		}

		public Vector3 position {
			get { return m_Parent == null ? localPosition : m_Parent.TransformPoint (localPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse (m_Parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		/// The object's own y axis in the world; set, the object turns so that its y axis points there.
		public Vector3 up {
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation (Vector3.up, value); }
		}

		/// The object's own z axis in the world; set, the object turns to look that way.
		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation (value, Vector3.up); }
		}

		/// Moves the object along its own axes.
		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}

		public Vector3 lossyScale {
			get { return m_Parent == null ? localScale : Vector3.Scale (m_Parent.lossyScale, localScale); }
		}

		public Vector3 TransformPoint (Vector3 point) {
			return position + rotation * Vector3.Scale (lossyScale, point);
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 local = Quaternion.Inverse (rotation) * (point - position);
			Vector3 scale = lossyScale;
			return new Vector3 (Divide (local.x, scale.x), Divide (local.y, scale.y), Divide (local.z, scale.z));
		}

		public bool IsChildOf (Transform ancestor) {
			for (Transform t = this; t != null; t = t.m_Parent) {
				if (t == ancestor) {
					return true;
				}
			}
			return false;
		}

		public void SetAsFirstSibling () {
			if (m_Parent != null) {
				m_Parent.m_Children.Remove (this);
				m_Parent.m_Children.Insert (0, this);
			}
		}

		public int childCount {
			get { return m_Children.Count; }
		}

		public Transform GetChild (int index) {
			return m_Children [index];
		}

		public IEnumerator GetEnumerator () {
			return m_Children.ToArray ().GetEnumerator ();
		}
	}
}
