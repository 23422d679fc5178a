// Engine stand-in: the base of everything the engine owns, with the engine's "destroyed equals null" rule.
using System;

namespace UnityEngine {
	public class Object {
		string m_Name;
		internal bool m_Destroyed;

		public virtual string name {
			get { return m_Name; }
			set { m_Name = value; }
		}

		public static bool operator == (Object a, Object b) {
			bool aNull = ReferenceEquals (a, null) || a.m_Destroyed;
			bool bNull = ReferenceEquals (b, null) || b.m_Destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.m_Destroyed;
		}

		public override bool Equals (object other) {
			return ReferenceEquals (this, other) || (other == null && m_Destroyed);
		}

		public override int GetHashCode () {
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this);
		}

		public override string ToString () {
			return name + " (" + GetType ().Name + ")";
		}

		public static T Instantiate<T> (T original) where T : Object {
			return (T)SceneLoading.Clone (original, null);
		}

		public static T Instantiate<T> (T original, Transform parent) where T : Object {
			return (T)SceneLoading.Clone (original, parent);
		}

		/// Destruction happens at the end of the frame, as in the engine.
		public static void Destroy (Object obj) {
			Engine.QueueDestroy (obj);
		}

		public static void DontDestroyOnLoad (Object target) {
		}
	}
}
