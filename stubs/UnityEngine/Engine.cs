// Engine stand-in: the frame loop and the messages that the engine sends to scripts.
// Engine.Tick is the one entry that the engine normally hides; only the host example and tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		static readonly List<Behaviour> s_Behaviours = new List<Behaviour> ();
		static readonly List<GameObject> s_GameObjects = new List<GameObject> ();
		static readonly HashSet<Behaviour> s_Awoken = new HashSet<Behaviour> ();
		static readonly HashSet<Behaviour> s_Started = new HashSet<Behaviour> ();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine> ();
		static readonly List<Object> s_DestroyQueue = new List<Object> ();
		static readonly Dictionary<string, MethodInfo> s_Messages = new Dictionary<string, MethodInfo> ();

		/// Advances Time by deltaTime seconds and runs one frame: Start, Update, coroutines, LateUpdate,
		/// then the destruction of what was destroyed during the frame.
		public static void Tick (float deltaTime) {
			Time.Advance (deltaTime);
			Input.NextFrame ();
			foreach (Behaviour behaviour in s_Behaviours.ToArray ()) {
				if (behaviour.isActiveAndEnabled && s_Started.Add (behaviour)) {
					Send (behaviour, "Start");
				}
			}
			Run ("Update");
			foreach (Coroutine coroutine in s_Coroutines.ToArray ()) {
				if (!coroutine.m_Done && Time.time >= coroutine.m_WaitUntil) {
					Step (coroutine);
				}
			}
			s_Coroutines.RemoveAll (c => c.m_Done);
			Run ("LateUpdate");
			ProcessDestroyQueue ();
		}

		/// The player closes the app: the preferences are written, as the engine writes them at the end,
		/// and the next start reads them from their file.
		public static void End () {
			PlayerPrefs.Save ();
			PlayerPrefs.Unload ();
		}

		/// The host presses a key: it is down in the next frame.
		public static void PressKey (KeyCode key) {
			Input.Press (key);
		}

		static EventSystems.PointerEventData s_Pointer;
		static bool s_Dragged;

		/// The host touches the screen at a point, in pixels from the bottom left: down, drag or up. An
		/// up after a drag ends the drag first.
		public static void Touch (string phase, Vector2 position) {
			if (phase == "down" || s_Pointer == null) {
				s_Pointer = new EventSystems.PointerEventData { pressPosition = position, position = position };
				s_Dragged = false;
			}
			s_Pointer.delta = position - s_Pointer.position;
			s_Pointer.position = position;
			bool endDrag = phase == "up" && s_Dragged;
			s_Dragged |= phase == "drag";
			foreach (Component component in ActiveComponents<Component> ()) {
				if (phase == "down" && component is EventSystems.IPointerDownHandler) {
					((EventSystems.IPointerDownHandler)component).OnPointerDown (s_Pointer);
				} else if (phase == "drag" && component is EventSystems.IDragHandler) {
					((EventSystems.IDragHandler)component).OnDrag (s_Pointer);
				} else if (phase == "up") {
					if (endDrag && component is EventSystems.IEndDragHandler) {
						((EventSystems.IEndDragHandler)component).OnEndDrag (s_Pointer);
					}
					if (component is EventSystems.IPointerUpHandler) {
						((EventSystems.IPointerUpHandler)component).OnPointerUp (s_Pointer);
					}
				}
			}
		}

		/// The host's finger on the active object of that name (the first found, depth-first; "A/B" is
		/// the first B within the first A): its click handlers get the click. Whether there was such an
		/// object.
		public static bool Tap (string name) {
			foreach (GameObject root in s_GameObjects.FindAll (g => g.transform.parent == null && g.activeInHierarchy)) {
				GameObject found = root;
				foreach (string part in name.Split ('/')) {
					found = found == null ? null : Find (found.transform, part);
				}
				if (found != null) {
					EventSystems.PointerEventData click = new EventSystems.PointerEventData ();
					foreach (EventSystems.IPointerClickHandler handler in found.GetComponents<EventSystems.IPointerClickHandler> ()) {
						handler.OnPointerClick (click);
					}
					return true;
				}
			}
			return false;
		}

		static GameObject Find (Transform transform, string name) {
			if (transform.name == name) {
				return transform.gameObject;
			}
			foreach (Transform child in transform.m_Children) {
				GameObject found = child.gameObject.activeSelf ? Find (child, name) : null;
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		/// The live components of active game objects, behaviours only when enabled.
		internal static List<T> ActiveComponents<T> () where T : Component {
			List<T> result = new List<T> ();
			foreach (GameObject root in s_GameObjects.FindAll (g => g.transform.parent == null)) {
				foreach (T component in root.GetComponentsInChildren<T> ()) {
					Behaviour behaviour = component as Behaviour;
					if (behaviour == null || behaviour.enabled) {
						result.Add (component);
					}
				}
			}
			return result;
		}

		static void Run (string message) {
			foreach (Behaviour behaviour in s_Behaviours.ToArray ()) {
				if (behaviour.isActiveAndEnabled && s_Started.Contains (behaviour)) {
					Send (behaviour, message);
				}
			}
		}

		internal static void Register (GameObject gameObject) {
			s_GameObjects.Add (gameObject);
		}

		internal static Component AddComponent (GameObject gameObject, Type type, bool fill, List<Component> chain) {
			if (type == typeof(Transform)) {
				return gameObject.transform;
			}
			if (type == typeof(RectTransform) || type.Namespace == "UnityEngine.UI" || typeof(EventSystems.UIBehaviour).IsAssignableFrom (type)) {
				gameObject.UseRectTransform ();
				if (type == typeof(RectTransform)) {
					return gameObject.transform;
				}
			}
			Component component = (Component)Activator.CreateInstance (type, true);
			component.m_GameObject = gameObject;
			gameObject.m_Components.Add (component);
			if (fill) {
				SceneLoading.Fill (component, chain ?? new List<Component> ());
			}
			Behaviour behaviour = component as Behaviour;
			if (behaviour != null) {
				s_Behaviours.Add (behaviour);
				if (gameObject.activeInHierarchy) {
					Wake (behaviour);
				}
			}
			return component;
		}

		/// Awake once, when the object is first active; then OnEnable.
		internal static void Wake (Behaviour behaviour) {
			if (s_Awoken.Add (behaviour)) {
				Send (behaviour, "Awake");
			}
			if (behaviour.enabled && !behaviour.m_Destroyed && behaviour.gameObject.activeInHierarchy) {
				Send (behaviour, "OnEnable");
			}
		}

		internal static void SendEnabled (Behaviour behaviour, bool enabled) {
			if (enabled) {
				Wake (behaviour);
			} else {
				Send (behaviour, "OnDisable");
			}
		}

		internal static void OnActivityChanged (GameObject gameObject, bool wasActive) {
			bool isActive = gameObject.activeInHierarchy;
			if (wasActive == isActive) {
				return;
			}
			foreach (Behaviour behaviour in gameObject.GetComponentsInChildren<Behaviour> (true)) {
				if (isActive) {
					if (behaviour.gameObject.activeInHierarchy) {
						Wake (behaviour);
					}
				} else if (ActiveUpTo (behaviour.gameObject, gameObject)) {
					if (behaviour.enabled) {
						Send (behaviour, "OnDisable");
					}
					StopCoroutines (behaviour as MonoBehaviour);
				}
			}
		}

		static bool ActiveUpTo (GameObject gameObject, GameObject root) {
			for (Transform t = gameObject.transform; t != root.transform; t = t.parent) {
				if (!t.gameObject.activeSelf) {
					return false;
				}
			}
			return true;
		}

		internal static void QueueDestroy (Object obj) {
			if (obj != null && !s_DestroyQueue.Contains (obj)) {
				s_DestroyQueue.Add (obj);
			}
		}

		static void ProcessDestroyQueue () {
			while (s_DestroyQueue.Count > 0) {
				Object obj = s_DestroyQueue [0];
				s_DestroyQueue.RemoveAt (0);
				GameObject gameObject = obj as GameObject;
				if (gameObject != null) {
					DestroyGameObject (gameObject);
				} else if (obj is Component) {
					DestroyComponent ((Component)obj);
				} else if (!ReferenceEquals (obj, null)) {
					obj.m_Destroyed = true;
				}
			}
		}

		static void DestroyGameObject (GameObject gameObject) {
			if (gameObject.m_Destroyed) {
				return;
			}
			foreach (Transform child in gameObject.transform.m_Children.ToArray ()) {
				DestroyGameObject (child.gameObject);
			}
			foreach (Component component in gameObject.m_Components.ToArray ()) {
				DestroyComponent (component);
			}
			gameObject.transform.SetParent (null, false);
			gameObject.m_Destroyed = true;
			s_GameObjects.Remove (gameObject);
		}

		static void DestroyComponent (Component component) {
			if (component.m_Destroyed) {
				return;
			}
			Behaviour behaviour = component as Behaviour;
			if (behaviour != null) {
				if (behaviour.isActiveAndEnabled) {
					Send (behaviour, "OnDisable");
				}
				if (s_Awoken.Contains (behaviour)) {
					Send (behaviour, "OnDestroy");
				}
				StopCoroutines (behaviour as MonoBehaviour);
				s_Behaviours.Remove (behaviour);
				s_Awoken.Remove (behaviour);
				s_Started.Remove (behaviour);
			}
			if (!(component is Transform)) {
				component.gameObject.m_Components.Remove (component);
			}
			component.m_Destroyed = true;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Coroutine coroutine = new Coroutine (owner, routine);
			s_Coroutines.Add (coroutine);
			Step (coroutine);
			return coroutine;
		}

		internal static void StopCoroutines (MonoBehaviour owner) {
			foreach (Coroutine coroutine in s_Coroutines) {
				if (coroutine.m_Owner == owner) {
					coroutine.m_Done = true;
				}
			}
		}

		/// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits its time,
		/// a nested IEnumerator runs inside it, and a Coroutine is waited for until it is done.
		static void Step (Coroutine coroutine) {
			while (coroutine.m_Stack.Count > 0) {
				IEnumerator top = coroutine.m_Stack.Peek ();
				if (!top.MoveNext ()) {
					coroutine.m_Stack.Pop ();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) {
					coroutine.m_Stack.Push ((IEnumerator)current);
					continue;
				}
				if (current is WaitForSeconds) {
					coroutine.m_WaitUntil = Time.time + ((WaitForSeconds)current).m_Seconds;
				} else if (current is Coroutine) {
					coroutine.m_Stack.Push (WaitFor ((Coroutine)current));
				}
				return;
			}
			coroutine.m_Done = true;
		}

		static IEnumerator WaitFor (Coroutine other) {
			while (!other.m_Done) {
				yield return null;
			}
		}

		/// Calls the message method that the object's class (or the nearest base class) declares.
		internal static void Send (Behaviour behaviour, string message) {
			Type type = behaviour.GetType ();
			string key = type.FullName + ":" + message;
			MethodInfo method;
			if (!s_Messages.TryGetValue (key, out method)) {
				for (Type t = type; t != null && method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = t.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				s_Messages [key] = method;
			}
			if (method == null) {
				return;
			}
			try {
				object result = method.Invoke (behaviour, null);
				if (result is IEnumerator && behaviour is MonoBehaviour) {
					StartCoroutine ((MonoBehaviour)behaviour, (IEnumerator)result);
				}
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}
	}
}
