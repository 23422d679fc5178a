// Stand-in for the analytics tracker (BigQuery events): it builds events from what the game sets on them;
// an added event is sent at once, written as one log line.
using System.Text;
using UnityEngine;

namespace Renrebex.Analytics.BigQuery {
	public class BigQueryTracker {
		/// <param name="sessionEvent">Whether the event counts as part of the play session.</param>
		public BigQueryEventBuilder CreateBuilder (string category, string action, bool sessionEvent = true) {
			return new BigQueryEventBuilder (category, action);
		}
	}

	public class BigQueryEventBuilder {
		readonly StringBuilder m_Line = new StringBuilder ();

		internal BigQueryEventBuilder (string category, string action) {
			m_Line.Append (category).Append ('/').Append (action);
		}

		BigQueryEventBuilder Set (string key, object value) {
			m_Line.Append (' ').Append (key).Append ('=').Append (value);
			return this;
		}

		public BigQueryEventBuilder SetP1 (string value) { return Set ("p1", value); }
		public BigQueryEventBuilder SetP2 (string value) { return Set ("p2", value); }
		public BigQueryEventBuilder SetP3 (long value) { return Set ("p3", value); }
		public BigQueryEventBuilder SetP4 (long value) { return Set ("p4", value); }
		public BigQueryEventBuilder SetP5 (string value) { return Set ("p5", value); }
		public BigQueryEventBuilder SetElapsedTime (long value) { return Set ("elapsed", value); }
		public BigQueryEventBuilder SetCustomData (string value) { return Set ("data", value); }

		public virtual void Add () {
			Debug.Log ("Analytics: " + m_Line);
		}

		public void AddAndSend () {
			Add ();
		}
	}

	/// A builder whose events go nowhere.
	public class DummyBigQueryEventBuilder : BigQueryEventBuilder {
		internal DummyBigQueryEventBuilder () : base ("", "") {
		}

		public override void Add () {
		}
	}
}
