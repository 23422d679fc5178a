/*
 * Animates one value of its target from a start value to an end value over its event's duration.
 * The sync callback reads the target's current value (the start, when the start value type is
 * Current); the execute callback writes each new value. Both come from the compiled accessor table
 * on the first start, when the property names a member. The end value can come from a vector
 * parameter of the sequence.
 */
namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine;

	[ObjectClass("Bradalia::Raven::RavenAnimationDataPropertyBase")]
	public class RavenAnimationDataPropertyBase<T> : RavenPropertyComponent {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T m_StartValue;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T m_EndValue;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private ERavenValueType m_StartValueType = ERavenValueType.Constant;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private string m_EndValueParameter;

		private RavenPropertyGetter<T> m_OnSync;
		private RavenPropertySetter<T> m_OnExecute;
		private T m_From;
		private bool m_Configured;

		public void SetOnSyncCallback(RavenPropertyGetter<T> onSync) {
			m_OnSync = onSync;
		}

		public void SetOnExecuteCallback(RavenPropertySetter<T> onExecute) {
			m_OnExecute = onExecute;
		}

		protected virtual T ReadValue(Object targetComponent) {
			return m_OnSync != null ? m_OnSync(targetComponent) : default(T);
		}

		protected virtual void WriteValue(T value, Object targetComponent) {
			if (m_OnExecute != null) {
				m_OnExecute(targetComponent, value);
			}
		}

		/// <summary>
		/// Binds the value's accessors through the compiled table; material and shader-global
		/// properties reach their value themselves.
		/// </summary>
		protected virtual void Configure() {
			if (TargetHash != RavenUtility.s_InvalidHash) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenAnimationProperty(this);
			}
		}

		public override void OnEnter() {
			if (!m_Configured) {
				m_Configured = true;
				Configure();
			}
			m_From = m_StartValueType == ERavenValueType.Current ? ReadValue(TargetObject) : m_StartValue;
		}

		internal override void OnProcess(float progress, RavenSequence sequence) {
			T endValue = m_EndValue;
			Vector4 parameter;
			if (!string.IsNullOrEmpty(m_EndValueParameter) && sequence.TryGetVectorParameter(m_EndValueParameter, out parameter)) {
				endValue = FromVector(parameter, endValue);
			}
			WriteValue(Interpolate(m_From, endValue, progress), TargetObject);
		}

		static T FromVector(Vector4 v, T otherwise) {
			object value = otherwise;
			if (value is float) {
				value = v.x;
			} else if (value is Vector2) {
				value = new Vector2(v.x, v.y);
			} else if (value is Vector3) {
				value = (Vector3)v;
			} else if (value is Vector4) {
				value = v;
			} else if (value is Color) {
				value = new Color(v.x, v.y, v.z, v.w);
			}
			return (T)value;
		}

		/// <summary>
		/// Numbers, vectors and colours move in a straight line; any other value switches to the end
		/// value when the event ends.
		/// </summary>
		static T Interpolate(T from, T to, float t) {
			object a = from;
			object b = to;
			if (a is float) {
				return (T)(object)((float)a + ((float)b - (float)a) * t);
			}
			if (a is double) {
				return (T)(object)((double)a + ((double)b - (double)a) * t);
			}
			if (a is Vector2) {
				return (T)(object)(Vector2)Vector3.Lerp((Vector2)a, (Vector2)b, t);
			}
			if (a is Vector3) {
				return (T)(object)Vector3.Lerp((Vector3)a, (Vector3)b, t);
			}
			if (a is Vector4) {
				return (T)(object)Vector4.Lerp((Vector4)a, (Vector4)b, t);
			}
			if (a is Color) {
				return (T)(object)Color.Lerp((Color)a, (Color)b, t);
			}
			return t < 1f ? from : to;
		}
	}
}
