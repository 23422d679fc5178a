/*
 * Base for the part of an event that acts on a target: the target object, the actor name through
 * which a sequence rebinds that target, and the key of the member it reaches through the compiled
 * accessor table.
 */
namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine;

	[ObjectClass("Bradalia::Raven::RavenPropertyComponent")]
	public abstract class RavenPropertyComponent : RavenComponent {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private ulong m_TargetHash = RavenUtility.s_InvalidHash;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private Object m_TargetObject;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private string m_ActorName;

		public ulong TargetHash {
			get { return m_TargetHash; }
		}

		protected Object TargetObject {
			get { return m_TargetObject; }
		}

		/// <summary>
		/// Points the property at the actor when its actor name matches: at the actor's component of
		/// the type the old target had, else at the actor itself.
		/// </summary>
		internal void RebindActor(string actorName, GameObject actor) {
			if (m_ActorName != actorName) {
				return;
			}
			Component oldTarget = m_TargetObject as Component;
			Component newTarget = oldTarget != null ? actor.GetComponent(oldTarget.GetType()) : null;
			m_TargetObject = newTarget != null ? (Object)newTarget : actor;
		}

		/// <summary>
		/// Called once when the sequence reaches the event's start.
		/// </summary>
		public virtual void OnEnter() {
		}

		/// <summary>
		/// Called each frame while the event runs, with its progress from 0 to 1.
		/// </summary>
		internal virtual void OnProcess(float progress, RavenSequence sequence) {
		}
	}
}
