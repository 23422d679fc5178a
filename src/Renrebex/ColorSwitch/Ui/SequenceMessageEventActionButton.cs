using Renrebex.Logic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Renrebex.ColorSwitch.Ui
{
    /// <summary>
    /// A button that posts its message event when clicked, carrying its user action data (such as the
    /// pack to buy). The shop's buttons post the purchase.
    /// </summary>
    public class SequenceMessageEventActionButton : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private int EventId = States.EventId.MsgIapDialogPurchase;

        public object UserActionData;

        public void Click()
        {
            Manager<MessageEventManager>.Instance.Post(EventId, eventData: UserActionData);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Click();
        }
    }
}
