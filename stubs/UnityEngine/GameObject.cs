// Engine stand-in: a named node of the scene with its components and its active state.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> m_Components = new List<Component> ();
		internal Transform m_Transform;
		bool m_ActiveSelf = true;

		/// The layer the object is drawn on.
		public int layer;

		/// Whether the editor may bake the object as one that never moves.
		public bool isStatic;

		public GameObject () : this ("New Game Object") {
		}

		public GameObject (string name) {
			this.name = name;
			m_Transform = new Transform ();
			m_Transform.m_GameObject = this;
			m_Components.Add (m_Transform);
			Engine.Register (this);
		}

		public GameObject (string name, params Type[] components) : this (name) {
			foreach (Type type in components) {
				AddComponent (type);
			}
		}

		/// UI objects have a RectTransform in place of their Transform.
		internal void UseRectTransform () {
			if (m_Transform is RectTransform) {
				return;
			}
			Transform old = m_Transform;
			RectTransform rect = new RectTransform ();
			rect.m_GameObject = this;
			rect.localPosition = old.localPosition;
			rect.localRotation = old.localRotation;
			rect.localScale = old.localScale;
			m_Transform = rect;
			m_Components [0] = rect;
			foreach (Transform child in old.m_Children.ToArray ()) {
				child.SetParent (rect, false);
			}
			Transform parent = old.parent;
			old.SetParent (null, false);
			rect.SetParent (parent, false);
		}

		public Transform transform {
			get { return m_Transform; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy {
			get {
				return m_ActiveSelf && !m_Destroyed
					&& (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive (bool value) {
			if (m_ActiveSelf == value) {
				return;
			}
			bool wasActive = activeInHierarchy;
			m_ActiveSelf = value;
			Engine.OnActivityChanged (this, wasActive);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type componentType) {
			return Engine.AddComponent (this, componentType, true, null);
		}

		public T GetComponent<T> () {
			return (T)(object)GetComponent (typeof(T));
		}

		public Component GetComponent (Type type) {
			foreach (Component component in m_Components) {
				if (type.IsInstanceOfType (component) && !component.m_Destroyed) {
					return component;
				}
			}
			return null;
		}

		public T[] GetComponents<T> () {
			List<T> result = new List<T> ();
			Collect (result, false, true);
			return result.ToArray ();
		}

		public Component[] GetComponents (Type type) {
			return m_Components.FindAll (component => type.IsInstanceOfType (component) && !component.m_Destroyed).ToArray ();
		}

		public T GetComponentInChildren<T> (bool includeInactive = false) {
			T[] all = GetComponentsInChildren<T> (includeInactive);
			return all.Length > 0 ? all [0] : default(T);
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) {
			List<T> result = new List<T> ();
			Collect (result, true, includeInactive);
			return result.ToArray ();
		}

		public T GetComponentInParent<T> () {
			for (Transform t = m_Transform; t != null; t = t.parent) {
				if (t.gameObject.activeInHierarchy) {
					T found = t.gameObject.GetComponent<T> ();
					if (found != null) {
						return found;
					}
				}
			}
			return default(T);
		}

		void Collect<T> (List<T> result, bool children, bool includeInactive) {
			if (!includeInactive && !activeInHierarchy) {
				return;
			}
			foreach (Component component in m_Components) {
				if (component is T && !component.m_Destroyed) {
					result.Add ((T)(object)component);
				}
			}
			if (children) {
				foreach (Transform child in m_Transform.m_Children.ToArray ()) {
					child.gameObject.Collect (result, true, includeInactive);
				}
			}
		}
	}
}
