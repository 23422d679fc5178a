using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch.Ui
{
    /// <summary>
    /// A button that posts its message event, carrying its user action data (such as the pack to buy).
    /// </summary>
    public class SequenceMessageEventActionButton : MonoBehaviour
    {
        [SerializeField]
        private int EventId;

        public object UserActionData;

        public void Click()
        {
            Manager<MessageEventManager>.Instance.Post(EventId, eventData: UserActionData);
        }
    }
}
