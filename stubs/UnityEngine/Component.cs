// Engine stand-in: components, behaviours and the scripts' base class.
using System;
using System.Collections;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject m_GameObject;

		public GameObject gameObject {
			get { return m_GameObject; }
		}

		public Transform transform {
			get { return m_GameObject.transform; }
		}

		public override string name {
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public T GetComponent<T> () {
			return m_GameObject.GetComponent<T> ();
		}

		public Component GetComponent (Type type) {
			return m_GameObject.GetComponent (type);
		}

		public T[] GetComponents<T> () {
			return m_GameObject.GetComponents<T> ();
		}

		public T GetComponentInChildren<T> (bool includeInactive = false) {
			return m_GameObject.GetComponentInChildren<T> (includeInactive);
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) {
			return m_GameObject.GetComponentsInChildren<T> (includeInactive);
		}

		/// Calls the method of that name on every script of the game object.
		public void SendMessage (string methodName, object value) {
			// Here a name that no script has is passed over in silence; Unity by default logs an
			// error that the message has no receiver.
			foreach (Component component in m_GameObject.m_Components.ToArray ()) {
				System.Reflection.MethodInfo method = component.GetType ().GetMethod (methodName,
					System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke (component, new[] { value });
				}
			}
		}

		/// Calls the method of that name, with no value, on every script of the game object and its active
		/// children.
		public void BroadcastMessage (string methodName) {
			// Here, too, no error is logged when no script has the method, unlike Unity's default.
			foreach (Component component in GetComponentsInChildren<Component> ()) {
				System.Reflection.MethodInfo method = component.GetType ().GetMethod (methodName,
					System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method != null) {
					method.Invoke (component, null);
				}
			}
		}

		public T GetComponentInParent<T> () {
			return m_GameObject.GetComponentInParent<T> ();
		}
	}

	public class Behaviour : Component {
		bool m_Enabled = true;

		public bool enabled {
			get { return m_Enabled; }
			set {
				if (m_Enabled == value) {
					return;
				}
				m_Enabled = value;
				if (m_GameObject != null && m_GameObject.activeInHierarchy) {
					Engine.SendEnabled (this, value);
				}
			}
		}

		public bool isActiveAndEnabled {
			get { return m_Enabled && !m_Destroyed && m_GameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartCoroutine (this, routine);
		}

		public void StopCoroutine (Coroutine routine) {
			if (routine != null) {
				routine.m_Done = true;
			}
		}

		public void StopAllCoroutines () {
			Engine.StopCoroutines (this);
		}
	}

	public sealed class Coroutine {
		internal readonly MonoBehaviour m_Owner;
		internal readonly System.Collections.Generic.Stack<IEnumerator> m_Stack = new System.Collections.Generic.Stack<IEnumerator> ();
		internal float m_WaitUntil;
		internal bool m_Done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine) {
			m_Owner = owner;
			m_Stack.Push (routine);
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float m_Seconds;

		public WaitForSeconds (float seconds) {
			m_Seconds = seconds;
		}
	}
}
