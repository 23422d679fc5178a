using System;
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The news: shown by itself once, or opened from the news button, which then loses its badge.
    /// </summary>
    public class NewsDialogStateController : MessageDialogStateController
    {
        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            var newsData = (NewsPopUpData)userData;
            if (newsData.Mode == NewsPopUpMode.Auto)
            {
                Manager<Main>.Instance.AutoNewsManager.MarkShown();
            }
            else
            {
                Manager<Main>.Instance.ManualNewsInteraction.Opened = true;
            }
            base.OnStateEnter(previousStateType, userData);
        }

        protected override string MessageKey(object userData)
        {
            return "news." + ((NewsPopUpData)userData).Placement.ToString().ToLowerInvariant();
        }
    }
}
