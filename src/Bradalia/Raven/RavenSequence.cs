/*
 * Plays the events of its tracks on a timeline. Played, it advances each frame by the frame's time
 * times TimeScale and runs the events it reaches; Duration is the latest end of its events. At the
 * end it stops, or starts over when Loop is set, and calls e_OnEndDelegate. An empty sequence ends
 * on the first frame after it is played. An instant play runs the rest of the timeline at once.
 * Int, float and object parameters give values as vector parameters do: an object by its position.
 */
namespace Bradalia.Raven {
	using System;
	using System.Collections.Generic;
	using static SourceCCProperty;
	using UnityEngine;

	[ObjectClass("Bradalia::Raven::RavenSequence")]
	public class RavenSequence : RavenComponent {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private List<RavenTrack> m_Tracks = new List<RavenTrack>();

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private bool m_Loop;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private double m_TimeScale = 1.0;

		public Action<RavenSequence> e_OnEndDelegate;

		private readonly Dictionary<string, bool> m_BoolParameters = new Dictionary<string, bool>();
		private readonly Dictionary<string, Vector4> m_VectorParameters = new Dictionary<string, Vector4>();
		private readonly Dictionary<string, UnityEngine.Object> m_ObjectParameters = new Dictionary<string, UnityEngine.Object>();
		private double m_Time;
		private bool m_Playing;

		public bool Playing {
			get { return m_Playing; }
		}

		public bool Loop {
			get { return m_Loop; }
			set { m_Loop = value; }
		}

		public double TimeScale {
			get { return m_TimeScale; }
			set { m_TimeScale = value; }
		}

		public double Duration {
			get {
				double duration = 0.0;
				foreach (RavenEvent ravenEvent in Events()) {
					duration = Math.Max(duration, ravenEvent.EndTime);
				}
				return duration;
			}
		}

		private IEnumerable<RavenEvent> Events() {
			foreach (RavenTrack track in m_Tracks) {
				foreach (RavenEvent ravenEvent in track.Events) {
					yield return ravenEvent;
				}
			}
		}

		public void Play() {
			Play(true, false);
		}

		/// <summary>
		/// Plays from the start, or on from where it stands when fromBeginning is false.
		/// </summary>
		public void Play(bool fromBeginning, bool instant = false) {
			StartAt(fromBeginning || (!m_Playing && m_Time >= Duration) ? 0.0 : m_Time, instant);
		}

		/// <summary>
		/// Plays from the bookmark of that name, or from the start when there is none.
		/// </summary>
		public void Play(string bookmark, bool instant = false) {
			double time = 0.0;
			foreach (RavenEvent ravenEvent in Events()) {
				if (ravenEvent.BookmarkName == bookmark) {
					time = ravenEvent.StartTime;
				}
			}
			StartAt(time, instant);
		}

		public void Stop() {
			m_Playing = false;
		}

		private void StartAt(double time, bool instant) {
			if (!m_Playing || time != m_Time) {
				m_Time = time;
				foreach (RavenEvent ravenEvent in Events()) {
					ravenEvent.Rewind(time);
				}
			}
			m_Playing = true;
			if (instant) {
				m_Time = Math.Max(m_Time, Duration);
			}
			Process();
			if (instant) {
				End();
			}
		}

		private void Update() {
			if (!m_Playing) {
				return;
			}
			m_Time += Time.deltaTime * m_TimeScale;
			Process();
			if (m_Time >= Duration) {
				End();
			}
		}

		private void Process() {
			foreach (RavenEvent ravenEvent in Events()) {
				ravenEvent.Process(m_Time, this);
			}
		}

		private void End() {
			double duration = Duration;
			if (m_Loop && duration > 0.0) {
				StartAt(m_Time % duration, false);
			} else {
				m_Playing = false;
			}
			if (e_OnEndDelegate != null) {
				e_OnEndDelegate(this);
			}
		}

		public void SetActorParameter(string name, GameObject actor) {
			foreach (RavenEvent ravenEvent in Events()) {
				ravenEvent.RebindActor(name, actor);
			}
		}

		public void SetBoolParameter(string name, bool value) {
			m_BoolParameters[name] = value;
		}

		internal bool GetBoolParameter(string name) {
			bool value;
			return m_BoolParameters.TryGetValue(name, out value) && value;
		}

		public void SetVectorParameter(string name, Vector4 value) {
			m_VectorParameters[name] = value;
		}

		public void SetIntParameter(string name, int value) {
			m_VectorParameters[name] = new Vector4(value, 0f, 0f, 0f);
		}

		public void SetFloatParameter(string name, float value) {
			m_VectorParameters[name] = new Vector4(value, 0f, 0f, 0f);
		}

		public void SetObjectParameter(string name, UnityEngine.Object value) {
			m_ObjectParameters[name] = value;
		}

		internal bool TryGetVectorParameter(string name, out Vector4 value) {
			if (m_VectorParameters.TryGetValue(name, out value)) {
				return true;
			}
			UnityEngine.Object parameter;
			if (m_ObjectParameters.TryGetValue(name, out parameter) && parameter is Transform) {
				Vector3 position = ((Transform)parameter).position;
				value = new Vector4(position.x, position.y, position.z, 0f);
				return true;
			}
			return false;
		}
	}
}
