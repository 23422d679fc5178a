// Replacement for the SimpleJSON library (not served as a package): the members the game calls, with
// parsing handed on to System.Text.Json. Reading a key that is missing gives a node that equals null
// and, when a value is set on it, adds itself to the object it was read from.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON {
	public static class JSON {
		public static JSONNode Parse (string text) {
			using (JsonDocument document = JsonDocument.Parse (text)) {
				return JSONNode.From (document.RootElement);
			}
		}
	}

	public abstract class JSONNode {
		public virtual JSONNode this [string key] {
			get { return null; }
			set { }
		}

		public virtual JSONNode this [int index] {
			get { return null; }
			set { }
		}

		public virtual int Count {
			get { return 0; }
		}

		public virtual string Value {
			get { return string.Empty; }
			set { }
		}

		/// Takes out the member of that name and gives it; null when there is none.
		public virtual JSONNode Remove (string key) {
			return null;
		}

		public int AsInt {
			// A value that is not a whole number, such as "2.7", gives its double cut toward zero
			// here (2), where SimpleJSON's AsInt gives 0.
			get { int v; return int.TryParse (Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : (int)AsDouble; }
			set { Set (new JSONData (value)); }
		}

		public long AsLong {
			get { long v; return long.TryParse (Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0L; }
			set { Set (new JSONData (value)); }
		}

		public double AsDouble {
			get { double v; return double.TryParse (Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0.0; }
			set { Set (new JSONData (value)); }
		}

		public System.DateTime AsDateTime {
			get { System.DateTime v; return System.DateTime.TryParse (Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out v) ? v : System.DateTime.MinValue; }
			set { Set (new JSONData (value.ToString ("o", CultureInfo.InvariantCulture))); }
		}

		public bool AsBool {
			// A value other than true or false counts as its AsInt being nonzero here, so "yes"
			// gives false; SimpleJSON gives true for any value that is not empty.
			get { bool v; return bool.TryParse (Value, out v) ? v : AsInt != 0; }
			set { Set (new JSONData (value)); }
		}

		/// Gives this node the value; a missing node takes its place in the object it came from.
		protected virtual void Set (JSONData value) {
			Value = value.Value;
		}

		public static implicit operator JSONNode (string value) {
			return new JSONData (value);
		}

		public static implicit operator string (JSONNode node) {
			return node == null ? null : node.Value;
		}

		public static bool operator == (JSONNode a, object b) {
			bool aNull = ReferenceEquals (a, null) || a is JSONLazyCreator;
			bool bNull = ReferenceEquals (b, null) || b is JSONLazyCreator;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (JSONNode a, object b) {
			return !(a == b);
		}

		public override bool Equals (object obj) {
			return this == obj;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public override string ToString () {
			StringBuilder builder = new StringBuilder ();
			Write (builder);
			return builder.ToString ();
		}

		internal abstract void Write (StringBuilder builder);

		internal static JSONNode From (JsonElement element) {
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				JSONClass obj = new JSONClass ();
				foreach (JsonProperty property in element.EnumerateObject ()) {
					obj [property.Name] = From (property.Value);
				}
				return obj;
			case JsonValueKind.Array:
				JSONArray array = new JSONArray ();
				foreach (JsonElement item in element.EnumerateArray ()) {
					array.Add (From (item));
				}
				return array;
			case JsonValueKind.String:
				return new JSONData (element.GetString ());
			case JsonValueKind.Null:
				return null;
			default:
				return new JSONData (element.GetRawText (), false);
			}
		}
	}

	public class JSONClass : JSONNode {
		readonly Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode> ();
		readonly List<string> m_Keys = new List<string> ();

		public override JSONNode this [string key] {
			get {
				JSONNode node;
				return m_Dict.TryGetValue (key, out node) && !ReferenceEquals (node, null) ? node : new JSONLazyCreator (this, key);
			}
			set {
				if (!m_Dict.ContainsKey (key)) {
					m_Keys.Add (key);
				}
				m_Dict [key] = value;
			}
		}

		public override int Count {
			get { return m_Keys.Count; }
		}

		public void Add (string key, JSONNode node) {
			this [key] = node;
		}

		public override JSONNode Remove (string key) {
			JSONNode node;
			if (!m_Dict.TryGetValue (key, out node)) {
				return null;
			}
			m_Dict.Remove (key);
			m_Keys.Remove (key);
			return node;
		}

		public IEnumerable<string> Keys {
			get { return m_Keys; }
		}

		internal override void Write (StringBuilder builder) {
			builder.Append ('{');
			for (int i = 0; i < m_Keys.Count; i++) {
				if (i > 0) {
					builder.Append (',');
				}
				JSONData.WriteString (builder, m_Keys [i]);
				builder.Append (':');
				WriteNode (builder, m_Dict [m_Keys [i]]);
			}
			builder.Append ('}');
		}

		internal static void WriteNode (StringBuilder builder, JSONNode node) {
			if (ReferenceEquals (node, null)) {
				builder.Append ("null");
			} else {
				node.Write (builder);
			}
		}
	}

	public class JSONArray : JSONNode {
		readonly List<JSONNode> m_List = new List<JSONNode> ();

		/// <summary>
		/// An index out of range gives null here, where SimpleJSON gives a lazy node, and setting
		/// one here throws, where SimpleJSON appends the value.
		/// </summary>
		public override JSONNode this [int index] {
			get { return index >= 0 && index < m_List.Count ? m_List [index] : null; }
			set { m_List [index] = value; }
		}

		public override int Count {
			get { return m_List.Count; }
		}

		public void Add (JSONNode node) {
			m_List.Add (node);
		}

		internal override void Write (StringBuilder builder) {
			builder.Append ('[');
			for (int i = 0; i < m_List.Count; i++) {
				if (i > 0) {
					builder.Append (',');
				}
				JSONClass.WriteNode (builder, m_List [i]);
			}
			builder.Append (']');
		}
	}

	public class JSONData : JSONNode {
		string m_Data;
		bool m_IsString;

		public JSONData (string value) : this (value, true) {
		}

		internal JSONData (string value, bool isString) {
			m_Data = value;
			m_IsString = isString;
		}

		public JSONData (int value) : this (value.ToString (CultureInfo.InvariantCulture), false) {
		}

		public JSONData (long value) : this (value.ToString (CultureInfo.InvariantCulture), false) {
		}

		public JSONData (double value) : this (value.ToString ("R", CultureInfo.InvariantCulture), false) {
		}

		public JSONData (bool value) : this (value ? "true" : "false", false) {
		}

		public override string Value {
			get { return m_Data; }
			set {
				m_Data = value;
				m_IsString = true;
			}
		}

		protected override void Set (JSONData value) {
			m_Data = value.m_Data;
			m_IsString = value.m_IsString;
		}

		internal override void Write (StringBuilder builder) {
			if (m_IsString) {
				WriteString (builder, m_Data);
			} else {
				builder.Append (m_Data);
			}
		}

		internal static void WriteString (StringBuilder builder, string text) {
			builder.Append (JsonSerializer.Serialize (text));
		}
	}

	/// A key read from an object that does not hold it; it is added only when a value is set on it.
	internal class JSONLazyCreator : JSONNode {
		readonly JSONNode m_Parent;
		readonly string m_Key;

		public JSONLazyCreator (JSONNode parent, string key) {
			m_Parent = parent;
			m_Key = key;
		}

		/// <summary>
		/// Only string keys are handled here; reading this node by number gives null and setting it
		/// does nothing, unlike SimpleJSON, which builds an array in the parent.
		/// </summary>
		public override JSONNode this [string key] {
			get { return new JSONLazyCreator (this, key); }
			set { Make () [key] = value; }
		}

		JSONClass Make () {
			JSONClass node = new JSONClass ();
			Place (node);
			return node;
		}

		void Place (JSONNode node) {
			JSONLazyCreator lazyParent = m_Parent as JSONLazyCreator;
			if (lazyParent != null) {
				lazyParent.Make () [m_Key] = node;
			} else {
				m_Parent [m_Key] = node;
			}
		}

		protected override void Set (JSONData value) {
			Place (value);
		}

		internal override void Write (StringBuilder builder) {
			builder.Append ("null");
		}
	}
}
