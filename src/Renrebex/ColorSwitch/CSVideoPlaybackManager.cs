/*
 * Plays one intro video when grid data enables it, and sends each playback stage to a BigQuery
 * tracker. Init subscribes to bus event -20, whose JSON payload sets IsVideoEnabledInGrid from
 * ext.sS. CanPlay then requires playback support, no playback in progress and that flag.
 * StartVideo installs start and stop callbacks before calling Play. The start callback restarts a
 * stopwatch and the stop callback reads it, so each tracked stop carries the seconds since
 * playback began. _PlaybackStarted and _PlaybackStopped pass raw JSON strings to the base
 * handlers.
 */
using Renrebex.Event;
using Renrebex.Video;
using Renrebex.Analytics.BigQuery;
using SimpleJSON;
using System.Diagnostics;

namespace Renrebex.ColorSwitch
{
	public class CSVideoPlaybackManager : VideoPlaybackManager
	{
		public System.Action OnVideoFinishedCallback;

		public EventBus EventBus { get; set; }
		public BigQueryTracker BqTracker { get; set; }

		public virtual bool IsVideoEnabledInGrid{ get; protected set; }

		float PlaybackStartTime;
		protected Stopwatch PlaybackStopWatch;

		public override void Init ()
		{
			base.Init ();

			// Video stays disabled until a grid payload arrives, so CanPlay returns false before
			// the first -20 event.
			IsVideoEnabledInGrid = false;
			PlaybackStopWatch = new Stopwatch ();

			EventBus.AddListener (-20, (object eventData) => {
				OnGridLoad ((JSONNode)eventData);
			});
		}

		public override bool CanPlay ()
		{
			if (!IsPlaybackSupported)
			{
				return false;
			}
			if (IsPlaybackInProgress)
			{
				return false;
			}

			if (!IsVideoEnabledInGrid)
			{
				return false;
			}

			return true;
		}

		void OnGridLoad (JSONNode dataJ)
		{
			// Each grid load overwrites the flag, so a later payload can turn the video off again.
			IsVideoEnabledInGrid = dataJ["ext"]["sS"].AsBool;
		}

		public void StartVideo (bool debug = false)
		{
			// With debug set to true, CanPlay is skipped, so a video can start even when the grid
			// disabled it.
			if (!CanPlay () && !debug)
			{
				return;
			}

			string fileName = "introVideo";

			PlaybackStartedCallback = () => {
				TriggerVideoPlaybackEvent (PlayBackStopReason.None);
			};

			PlaybackStoppedCallback = (reason, error) => {
				switch (reason) {

				// Terminal reasons hide the player and drop both callbacks before tracking, then
				// fall through to OnVideoFinishedCallback.
				case PlayBackStopReason.FinishedPlaying:
				case PlayBackStopReason.Skipped:
				case PlayBackStopReason.Error:
					Hide ();
					ClearCallbacks ();
					TriggerVideoPlaybackEvent (reason);
					break;

				// A pause is tracked but returns early, so the callbacks stay installed and
				// OnVideoFinishedCallback is not invoked.
				case PlayBackStopReason.Paused:
					TriggerVideoPlaybackEvent (reason);
					return;

				// Any other reason, None included, throws inside the stop callback.
				default:
					throw new System.Exception ("Unsupported playback reason: " + reason);
				}

				if (OnVideoFinishedCallback != null)
				{
					OnVideoFinishedCallback ();
				}
			};


			Play (fileName, false);
		}

		void TriggerVideoPlaybackEvent (PlayBackStopReason reason)
		{
			float elapsed = 0.0f;
			// None marks the start of playback: a fresh stopwatch starts and elapsed stays 0.
			// Every other reason stops the watch and reads its seconds.
			if (reason == PlayBackStopReason.None)
			{
				PlaybackStopWatch = Stopwatch.StartNew ();
			}
			else
			{
				PlaybackStopWatch.Stop ();
				elapsed = (float)PlaybackStopWatch.Elapsed.TotalSeconds;
			}

			// None keeps "show"; each of the four stop reasons replaces it with its own label.
			string action = "show";

			if (reason == PlayBackStopReason.FinishedPlaying)
			{
				action = "complete";
			}
			if (reason == PlayBackStopReason.Error)
			{
				action = "error";
			}
			if (reason == PlayBackStopReason.Skipped)
			{
				action = "skip";
			}
			if (reason == PlayBackStopReason.Paused)
			{
				action = "pause";
			}

			// Elapsed time is cut to whole seconds, so 12.8 s is sent as 12.
			BqTracker.CreateBuilder ("cutscene", "video", false).SetElapsedTime ((long)elapsed).SetP1 (action).Add ();
		}

		void ClearCallbacks ()
		{
			PlaybackStartedCallback = null;
			PlaybackStoppedCallback = null;
		}

		public void _PlaybackStarted (string json)
		{
			PlaybackStarted (json);
		}

		public void _PlaybackStopped (string json)
		{
			PlaybackStopped (json);
		}
	}
}
