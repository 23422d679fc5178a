/*
 * Trigger properties by the number of arguments that their call takes, zero to ten: each keeps its
 * argument values and, when its event starts, calls the member that the compiled accessor table
 * binds to it (on its first start), on its target, with those values.
 */
namespace Bradalia.Raven {
	using static SourceCCProperty;
	using UnityEngine;

	/// <summary>
	/// Takes no argument values: the bound call gets only the target, so a start does no more than
	/// run that call once.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase0")]
	public class RavenTriggerPropertyBase0 : RavenTriggerPropertyComponentBase {
		/// <summary>
		/// Stays null until a callback is set; while it is null, a start of the event has no effect
		/// at all.
		/// </summary>
		private Compiler.RavenFunctionCall m_OnExecute;

		/// <summary>
		/// Replaces any earlier callback; passing null makes every later start of the event a
		/// no-op.
		/// </summary>
		public void SetOnExecuteCallback(Compiler.RavenFunctionCall onExecute) {
			m_OnExecute = onExecute;
		}

		/// <summary>
		/// RavenEvent calls this once each time it enters the event, and only after its condition
		/// parameter passes. A rewind clears that entry, so a looping or replayed sequence calls it
		/// again, while the table lookup below still runs on the first start only.
		/// </summary>
		public override void OnEnter() {
			// Configuring comes before the null check, so that the first start already sees what
			// the table set up. With an invalid target hash nothing is looked up, and only a
			// callback set by hand is called.
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				// TargetObject is read at call time, so an actor bound through SetActorParameter
				// before the event starts is the one that receives the call.
				m_OnExecute(TargetObject);
			}
		}
	}

	/// <summary>
	/// One argument: m_Value0 is loaded with the object and passed unchanged on every start.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase1")]
	public class RavenTriggerPropertyBase1<T0> : RavenTriggerPropertyComponentBase {
		/// <summary>
		/// A value never set in the data stays default(T0), such as 0 for a number or null for a
		/// reference, and is passed as it is.
		/// </summary>
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T0 m_Value0;

		private Compiler.RavenFunctionCall<T0> m_OnExecute;

		public void SetOnExecuteCallback(Compiler.RavenFunctionCall<T0> onExecute) {
			m_OnExecute = onExecute;
		}

		/// <summary>
		/// Only OnEnter is overridden, and OnProcess stays the base no-op, so the event's duration
		/// does not matter. A zero-length event still fires, because RavenEvent enters it before
		/// reporting a progress of 1.
		/// </summary>
		public override void OnEnter() {
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				// The stored values are passed, not copies taken at start, so changing m_Value0
				// between starts changes what the next call receives.
				m_OnExecute(TargetObject, m_Value0);
			}
		}
	}

	/// <summary>
	/// Two arguments, passed in the order T0, T1, which matches m_Value0, m_Value1.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase2")]
	public class RavenTriggerPropertyBase2<T0, T1> : RavenTriggerPropertyComponentBase {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T0 m_Value0;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T1 m_Value1;

		private Compiler.RavenFunctionCall<T0, T1> m_OnExecute;

		public void SetOnExecuteCallback(Compiler.RavenFunctionCall<T0, T1> onExecute) {
			m_OnExecute = onExecute;
		}

		public override void OnEnter() {
			// Shares the first-start rule of every trigger: after one start, a change to the
			// target hash is no longer looked up.
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				m_OnExecute(TargetObject, m_Value0, m_Value1);
			}
		}
	}

	/// <summary>
	/// Three arguments, passed in declaration order after the target.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase3")]
	public class RavenTriggerPropertyBase3<T0, T1, T2> : RavenTriggerPropertyComponentBase {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T0 m_Value0;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T1 m_Value1;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T2 m_Value2;

		private Compiler.RavenFunctionCall<T0, T1, T2> m_OnExecute;

		public void SetOnExecuteCallback(Compiler.RavenFunctionCall<T0, T1, T2> onExecute) {
			m_OnExecute = onExecute;
		}

		/// <summary>
		/// An instant play moves the time to the sequence's end and processes every event once, so
		/// each trigger not yet done fires once in that same call.
		/// </summary>
		public override void OnEnter() {
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				m_OnExecute(TargetObject, m_Value0, m_Value1, m_Value2);
			}
		}
	}

	/// <summary>
	/// Four arguments; the callback's type parameters must match T0 to T3 one for one for
	/// SetOnExecuteCallback to accept it.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase4")]
	public class RavenTriggerPropertyBase4<T0, T1, T2, T3> : RavenTriggerPropertyComponentBase {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T0 m_Value0;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T1 m_Value1;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T2 m_Value2;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T3 m_Value3;

		private Compiler.RavenFunctionCall<T0, T1, T2, T3> m_OnExecute;

		public void SetOnExecuteCallback(Compiler.RavenFunctionCall<T0, T1, T2, T3> onExecute) {
			m_OnExecute = onExecute;
		}

		/// <summary>
		/// Playing from a bookmark rewinds events that end before it as done. A trigger whose event
		/// starts and ends before the bookmark time, say start 1 and end 1 against bookmark 2, is
		/// skipped. One that starts exactly at the bookmark, start 2 against bookmark 2, fires,
		/// because the start must be strictly earlier to be passed over.
		/// </summary>
		public override void OnEnter() {
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				m_OnExecute(TargetObject, m_Value0, m_Value1, m_Value2, m_Value3);
			}
		}
	}

	/// <summary>
	/// Five arguments, handled the same way as the smaller cases.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase5")]
	public class RavenTriggerPropertyBase5<T0, T1, T2, T3, T4> : RavenTriggerPropertyComponentBase {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T0 m_Value0;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T1 m_Value1;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T2 m_Value2;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T3 m_Value3;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T4 m_Value4;

		private Compiler.RavenFunctionCall<T0, T1, T2, T3, T4> m_OnExecute;

		public void SetOnExecuteCallback(Compiler.RavenFunctionCall<T0, T1, T2, T3, T4> onExecute) {
			m_OnExecute = onExecute;
		}

		/// <summary>
		/// When the event's condition parameter is false, RavenEvent marks the event done without
		/// calling this, so the first-start lookup waits until a start that does pass.
		/// </summary>
		public override void OnEnter() {
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				m_OnExecute(TargetObject, m_Value0, m_Value1, m_Value2, m_Value3, m_Value4);
			}
		}
	}

	/// <summary>
	/// Six arguments, passed after the target in field order.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase6")]
	public class RavenTriggerPropertyBase6<T0, T1, T2, T3, T4, T5> : RavenTriggerPropertyComponentBase {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T0 m_Value0;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T1 m_Value1;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T2 m_Value2;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T3 m_Value3;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T4 m_Value4;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T5 m_Value5;

		private Compiler.RavenFunctionCall<T0, T1, T2, T3, T4, T5> m_OnExecute;

		public void SetOnExecuteCallback(Compiler.RavenFunctionCall<T0, T1, T2, T3, T4, T5> onExecute) {
			m_OnExecute = onExecute;
		}

		public override void OnEnter() {
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				m_OnExecute(TargetObject, m_Value0, m_Value1, m_Value2, m_Value3, m_Value4, m_Value5);
			}
		}
	}

	/// <summary>
	/// Seven arguments; m_Value6 is the last one passed.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase7")]
	public class RavenTriggerPropertyBase7<T0, T1, T2, T3, T4, T5, T6> : RavenTriggerPropertyComponentBase {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T0 m_Value0;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T1 m_Value1;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T2 m_Value2;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T3 m_Value3;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T4 m_Value4;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T5 m_Value5;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T6 m_Value6;

		private Compiler.RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6> m_OnExecute;

		public void SetOnExecuteCallback(Compiler.RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6> onExecute) {
			m_OnExecute = onExecute;
		}

		/// <summary>
		/// Configuring is tied to this component rather than to the sequence, so each trigger
		/// component does its own lookup once.
		/// </summary>
		public override void OnEnter() {
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				m_OnExecute(TargetObject, m_Value0, m_Value1, m_Value2, m_Value3, m_Value4, m_Value5, m_Value6);
			}
		}
	}

	/// <summary>
	/// Eight arguments, passed in field order after the target.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase8")]
	public class RavenTriggerPropertyBase8<T0, T1, T2, T3, T4, T5, T6, T7> : RavenTriggerPropertyComponentBase {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T0 m_Value0;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T1 m_Value1;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T2 m_Value2;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T3 m_Value3;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T4 m_Value4;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T5 m_Value5;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T6 m_Value6;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T7 m_Value7;

		private Compiler.RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7> m_OnExecute;

		public void SetOnExecuteCallback(Compiler.RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7> onExecute) {
			m_OnExecute = onExecute;
		}

		public override void OnEnter() {
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				m_OnExecute(TargetObject, m_Value0, m_Value1, m_Value2, m_Value3, m_Value4, m_Value5, m_Value6, m_Value7);
			}
		}
	}

	/// <summary>
	/// Nine arguments; m_Value8 is the last one passed.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase9")]
	public class RavenTriggerPropertyBase9<T0, T1, T2, T3, T4, T5, T6, T7, T8> : RavenTriggerPropertyComponentBase {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T0 m_Value0;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T1 m_Value1;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T2 m_Value2;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T3 m_Value3;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T4 m_Value4;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T5 m_Value5;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T6 m_Value6;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T7 m_Value7;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T8 m_Value8;

		private Compiler.RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7, T8> m_OnExecute;

		public void SetOnExecuteCallback(Compiler.RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7, T8> onExecute) {
			m_OnExecute = onExecute;
		}

		public override void OnEnter() {
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				m_OnExecute(TargetObject, m_Value0, m_Value1, m_Value2, m_Value3, m_Value4, m_Value5, m_Value6, m_Value7, m_Value8);
			}
		}
	}

	/// <summary>
	/// Ten arguments, the largest count these classes take; m_Value9 is passed last.
	/// </summary>
	[ObjectClass("Bradalia::Raven::RavenTriggerPropertyBase10")]
	public class RavenTriggerPropertyBase10<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> : RavenTriggerPropertyComponentBase {
		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T0 m_Value0;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T1 m_Value1;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T2 m_Value2;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T3 m_Value3;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T4 m_Value4;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T5 m_Value5;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T6 m_Value6;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T7 m_Value7;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T8 m_Value8;

		[SerializeField]
		[ObjectProperty(PropertyAttribute.Preload)]
		private T9 m_Value9;

		private Compiler.RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> m_OnExecute;

		public void SetOnExecuteCallback(Compiler.RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> onExecute) {
			m_OnExecute = onExecute;
		}

		/// <summary>
		/// Same order as the smaller cases: a one-time lookup, then the null check, then exactly
		/// one call per start.
		/// </summary>
		public override void OnEnter() {
			if (NeedsConfiguring()) {
				Compiler.PropertyReflectionCompiledOutput.ConfigureRavenTriggerProperty(this);
			}
			if (m_OnExecute != null) {
				// The target comes first, and after it the ten values in the order T0 to T9.
				m_OnExecute(TargetObject, m_Value0, m_Value1, m_Value2, m_Value3, m_Value4, m_Value5, m_Value6, m_Value7, m_Value8, m_Value9);
			}
		}
	}
}
