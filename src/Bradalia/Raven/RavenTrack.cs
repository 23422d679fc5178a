/*
 * Base for timeline tracks. It holds the track's events, an enabled flag and editor foldout state.
 */
namespace Bradalia.Raven {

	using System;
	using System.Collections.Generic;
	using static SourceCCProperty;
	using UnityEngine.SceneManagement;
	using UnityEngine.Serialization;
	using UnityEngine.UI;
	using UnityEngine;

	/// <summary>
	/// Raven track.
	/// </summary>
	[ObjectClass( "Bradalia::Raven::RavenTrack" )]
	public abstract class RavenTrack : RavenComponent {

		/// <summary>
		/// Editor layout per track: whether it is expanded, and its height, 60 by default.
		/// </summary>
		[Serializable]
		public sealed class RavenFoldoutData {
			public bool m_Enabled = true;
			public float m_Height = 60.0f;
		}

		[SerializeField]
		[ObjectProperty( PropertyAttribute.Preload )]
		private List<RavenEvent> m_Events;

		[SerializeField]
		[ObjectProperty( PropertyAttribute.Preload )]
		private bool m_IsEnabled;

		[SerializeField]
		private RavenFoldoutData m_FoldoutData;

		/// <summary>
		/// New tracks start enabled, with an empty event list.
		/// </summary>
		protected RavenTrack() {
			m_FoldoutData = new RavenFoldoutData();
			m_Events = new List<RavenEvent>();
			m_IsEnabled = true;
		}

		public List<RavenEvent> Events {
			get { return m_Events; }
		}
	}
}
