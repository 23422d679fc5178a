/*
 * Builds Raven sequences in code and plays them. Private fields are set through With, one property
 * track holds the timed events, and Engine.Tick moves time on. The tests check a scale property
 * moving between its values, a trigger firing once at its time, end callbacks, looping at double
 * speed, binding an actor name to another object, and a material colour property that writes only
 * the chosen channels.
 */
using System.Collections.Generic;
using Bradalia.Raven;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class RavenSequenceTests {
		/// <summary>
		/// Creates the event on the track's object and adds it to the track's Events list, the list
		/// the track plays from.
		/// </summary>
		static RavenEvent AddEvent (RavenTrack track, double start, double duration, RavenPropertyComponent property) {
			RavenEvent ravenEvent = track.gameObject.AddComponent<RavenEvent> ()
				.With ("m_StartTime", start).With ("m_Duration", duration).With ("m_PropertyComponent", property);
			track.Events.Add (ravenEvent);
			return ravenEvent;
		}

		/// <summary>
		/// A sequence whose only track is one property track, set through the private m_Tracks
		/// field.
		/// </summary>
		static RavenSequence NewSequence (out RavenTrack track) {
			RavenSequence sequence = new GameObject ("Sequence").AddComponent<RavenSequence> ();
			track = sequence.gameObject.AddComponent<RavenPropertyTrack> ();
			sequence.With ("m_Tracks", new List<RavenTrack> { track });
			return sequence;
		}

		[Fact]
		public void PlaysPropertyAndTriggerEventsThenLoopsFasterAndRebindsItsActor () {
			Transform block = new GameObject ("Block").transform;
			RavenTrack track;
			RavenSequence sequence = NewSequence (out track);
			RavenAnimationDataPropertyBase<Vector3> scale = sequence.gameObject.AddComponent<RavenAnimationDataPropertyBase<Vector3>> ()
				.With ("m_StartValue", Vector3.one).With ("m_EndValue", new Vector3 (3f, 3f, 3f))
				.With ("m_TargetObject", block).With ("m_ActorName", "Block");
			// The sync callback reads the target's current scale, and the execute callback writes
			// the value computed for the current time.
			scale.SetOnSyncCallback (c => ((Transform)c).localScale);
			scale.SetOnExecuteCallback ((c, v) => ((Transform)c).localScale = v);
			List<bool> calls = new List<bool> ();
			RavenTriggerPropertyBase1<bool> trigger = sequence.gameObject.AddComponent<RavenTriggerPropertyBase1<bool>> ()
				.With ("m_Value0", true).With ("m_TargetObject", block);
			trigger.SetOnExecuteCallback ((c, v) => calls.Add (v));
			AddEvent (track, 0.0, 1.0, scale);
			// A trigger of zero length at 0.5 s fires once when play passes that time.
			AddEvent (track, 0.5, 0.0, trigger);
			int ends = 0;
			sequence.e_OnEndDelegate = s => ends++;

			// The duration is the latest event end: 0 + 1.0.
			Assert.Equal (1.0, sequence.Duration);
			sequence.Play ();
			Engine.Tick (0.25f);
			// At 0.25 s into the one-second event running from 1 to 3, the scale is 1 + 2 × 0.25 =
			// 1.5. At 0.5 s it is 2 and the trigger fires. At 1.0 s it is 3, the end is counted
			// once, play stops, and later ticks fire nothing.
			Assert.Equal (new Vector3 (1.5f, 1.5f, 1.5f), block.localScale);
			Assert.Empty (calls);
			Engine.Tick (0.25f);
			Assert.Equal (new Vector3 (2f, 2f, 2f), block.localScale);
			Assert.Equal (new[] { true }, calls);
			Engine.Tick (0.5f);
			Assert.Equal (new Vector3 (3f, 3f, 3f), block.localScale);
			Assert.Equal (1, ends);
			Assert.False (sequence.Playing);
			Engine.Tick (0.5f);
			Assert.Single (calls);

			sequence.Loop = true;
			// At time scale 2, each 0.25 s tick is 0.5 s of sequence. The first tick reaches the
			// trigger. The second reaches the end, counts it and loops back to the start scale of
			// one. The third passes 0.5 s again.
			sequence.TimeScale = 2.0;
			sequence.Play ();
			Engine.Tick (0.25f);
			Assert.Equal (2, calls.Count);
			Engine.Tick (0.25f);
			Assert.Equal (2, ends);
			Assert.True (sequence.Playing);
			Assert.Equal (Vector3.one, block.localScale);
			Engine.Tick (0.25f);
			Assert.Equal (3, calls.Count);

			Transform other = new GameObject ("Other").transform;
			sequence.Loop = false;
			// The actor named Block is bound to another object. Play with both flags finishes
			// within the call: that object ends at scale 3, the end is counted and play stops.
			sequence.SetActorParameter ("Block", other.gameObject);
			sequence.Play (true, true);
			Assert.Equal (new Vector3 (3f, 3f, 3f), other.localScale);
			Assert.Equal (3, ends);
			Assert.False (sequence.Playing);
		}

		[Fact]
		public void EmptySequenceEndsOnItsFirstFrame () {
			// With no events, the sequence still plays until its first tick, where it ends and is
			// counted once.
			RavenTrack track;
			RavenSequence sequence = NewSequence (out track);
			int ends = 0;
			sequence.e_OnEndDelegate = s => ends++;
			sequence.Play ();
			Assert.True (sequence.Playing);
			Engine.Tick (0.1f);
			Assert.Equal (1, ends);
			Assert.False (sequence.Playing);
		}

		[Fact]
		public void MaterialColorKeepsTheMaterialsValueOnChannelsThatAreOff () {
			Renderer renderer = new GameObject ("Glow").AddComponent<Renderer> ();
			// Property id 7 starts at 0.2, 0.3, 0.4, 0.5. Halfway from 0 to white, the applied
			// channels become 0.5, while green, whose flag is off, keeps 0.3.
			renderer.material.SetColor (7, new Color (0.2f, 0.3f, 0.4f, 0.5f));
			RavenTrack track;
			RavenSequence sequence = NewSequence (out track);
			RavenMaterialPropertyColor color = sequence.gameObject.AddComponent<RavenMaterialPropertyColor> ()
				.With ("m_ApplyValues", new[] { true, false, true, true }).With ("m_TargetMaterialPropertyId", 7)
				.With ("m_StartValue", new Color (0f, 0f, 0f, 0f)).With ("m_EndValue", Color.white)
				.With ("m_TargetObject", renderer);
			AddEvent (track, 0.0, 1.0, color);

			sequence.Play ();
			Engine.Tick (0.5f);
			Assert.Equal (new Color (0.5f, 0.3f, 0.5f, 0.5f), renderer.material.GetColor (7));
		}
	}
}
