/*
 * A cancelable message dialog asking for a rating, whose OK opens the store page.
 */
using System;
using Renrebex.ColorSwitch.Utils;
using Renrebex.Common;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The game asks for a rating, once: OK rates it on the store page.
    /// </summary>
    public class RateMeDialogStateController : MessageDialogStateController
    {
        protected override bool CanCancel
        {
            get { return true; }
        }

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            base.OnStateEnter(previousStateType, userData);
            // The done flag is stored on entry, so it is set whether the player rates, cancels or
            // closes.
            UserPrefs.SetInt(CanOpenDialogManager.RateThisAppDonePrefKey, 1);
            UserPrefs.SaveDelayed();
        }

        protected override string MessageKey(object userData)
        {
            return "rate.message";
        }

        protected override void OnConfirm()
        {
            // Runs after the base dialog has closed the layer.
            AppPlugin.OpenStorePage();
        }
    }
}
