/*
 * Debug menu entries that each reset one tutorial so it can be replayed. Every method first sets
 * the tutorial state machine's Main parameter to Inactive, then marks all tutorials done, then
 * deletes the stored UserPrefs state for one tutorial key. The result is that every tutorial is
 * marked done except the one whose saved state was just removed. The DebugMethod label gives a
 * level, and it does not always match the number in the method name.
 */
using Renrebex.Logic;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.Devel.O7Debug;
using Renrebex.Util;

namespace Renrebex.ColorSwitch
{
	public class TutorialsC
	{
		const string Tag = "TutorialA";

		/// <summary>
		/// The attribute text is what the debug menu shows. The method name is used only in code.
		/// </summary>
		[DebugMethod ("Level 1")]
		public void SetTut1 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			// Main is forced to Inactive before the done flags change, so whatever step was
			// running is left. The same three steps repeat in every method below.
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			// The key is removed after MarkTutorialsAsDone, so this reset comes last and is not
			// covered by the bulk marking.
			UserPrefs.Remove ("TutorialManager.State.Basic");
		}

		/// <summary>
		/// Level 2 clears GoalsStar, the same key that TutorialsDeluxe uses for Level 2.
		/// </summary>
		[DebugMethod ("Level 2")]
		public void SetTut2 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.GoalsStar");
		}

		/// <summary>
		/// Here Level 3 clears PowerBar. TutorialsDeluxe ties PowerBar to Level 6 and clears
		/// BoxesL3 for Level 3.
		/// </summary>
		[DebugMethod ("Level 3")]
		public void SetTut3 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.PowerBar");
		}

		[DebugMethod ("Level 4")]
		public void SetTut4 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.PowerUp1");
		}

		/// <summary>
		/// Gems is cleared for Level 5 here and in TutorialsDeluxe alike.
		/// </summary>
		[DebugMethod ("Level 5")]
		public void SetTut5 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.Gems");
		}

		/// <summary>
		/// Boxes at Level 6 is used only in this class. TutorialsDeluxe uses a separate BoxesL3
		/// key.
		/// </summary>
		[DebugMethod ("Level 6")]
		public void SetTut6 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.Boxes");
		}

		[DebugMethod ("Level 7")]
		public void SetTut7 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.Booster1");
		}

		/// <summary>
		/// The label says Level 10 while the name says 18. Paint sits at Level 9 in
		/// TutorialsDeluxe.
		/// </summary>
		[DebugMethod ("Level 10")]
		public void SetTut18 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.Paint");
		}

		/// <summary>
		/// The label says Level 16 while the name says 9. CollecAll is cleared only in this class.
		/// </summary>
		[DebugMethod ("Level 16")]
		public void SetTut9 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.CollecAll");
		}

		/// <summary>
		/// The label says Level 17 while the name says 10. PowerUp2 is tied to Level 19 in
		/// TutorialsDeluxe.
		/// </summary>
		[DebugMethod ("Level 17")]
		public void SetTut10 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.PowerUp2");
		}

		/// <summary>
		/// Booster2 is at Level 19 here, while TutorialsDeluxe places it at Level 21.
		/// </summary>
		[DebugMethod ("Level 19")]
		public void SetTut19 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.Booster2");
		}

		/// <summary>
		/// GlitterJar, Booster3, Slime and PaintBox keep the same levels, 26, 30, 116 and 236, in
		/// both tutorial classes.
		/// </summary>
		[DebugMethod ("Level 26")]
		public void SetTut26 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.GlitterJar");
		}

		[DebugMethod ("Level 30")]
		public void SetTut30 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.Booster3");
		}

		[DebugMethod ("Level 116")]
		public void SetTut116 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.Slime");
		}

		/// <summary>
		/// This is the highest level in the list, and like the others it resets only the PaintBox
		/// key.
		/// </summary>
		[DebugMethod ("Level 236")]
		public void SetTut236 ()
		{
			var tutorialManager = Manager<TutorialManager>.Instance;
			tutorialManager.TutorialSM.SetIntTriggerParameter (TutorialSM.Parameters.Main, TutorialSM.Enum.Main.Inactive);
			tutorialManager.MarkTutorialsAsDone ();
			UserPrefs.Remove ("TutorialManager.State.PaintBox");
		}
	}
}
