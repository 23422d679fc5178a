/*
 * One event on a track: from its start time, for its duration, it runs its property. A bookmark
 * event names a point that a sequence can play from; a conditional event runs only while the
 * sequence's bool parameter of that name is true.
 */
namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine;

	[ObjectClass("Bradalia::Raven::RavenEvent")]
	public class RavenEvent : RavenComponent {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private double m_StartTime;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private double m_Duration;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private RavenPropertyComponent m_PropertyComponent;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private string m_BookmarkName;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private string m_ConditionParameter;

		private bool m_Entered;
		private bool m_Done;

		internal double StartTime {
			get { return m_StartTime; }
		}

		internal double EndTime {
			get { return m_StartTime + m_Duration; }
		}

		internal string BookmarkName {
			get { return m_BookmarkName; }
		}

		/// <summary>
		/// Gets ready to run from the given time: an event that ended before it is passed over.
		/// </summary>
		internal void Rewind(double time) {
			m_Entered = false;
			m_Done = m_StartTime < time && EndTime <= time;
		}

		internal void Process(double time, RavenSequence sequence) {
			if (m_Done || time < m_StartTime) {
				return;
			}
			if (!m_Entered) {
				m_Entered = true;
				if (!string.IsNullOrEmpty(m_ConditionParameter) && !sequence.GetBoolParameter(m_ConditionParameter)) {
					m_Done = true;
					return;
				}
				if (m_PropertyComponent != null) {
					m_PropertyComponent.OnEnter();
				}
			}
			float progress = m_Duration <= 0.0 ? 1f : Mathf.Clamp01((float)((time - m_StartTime) / m_Duration));
			if (m_PropertyComponent != null) {
				m_PropertyComponent.OnProcess(progress, sequence);
			}
			m_Done = progress >= 1f;
		}

		internal void RebindActor(string actorName, GameObject actor) {
			if (m_PropertyComponent != null) {
				m_PropertyComponent.RebindActor(actorName, actor);
			}
		}
	}
}
