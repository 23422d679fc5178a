using Bradalia.Raven;
using Renrebex.ColorSwitch.Model;
using Renrebex.ColorSwitch.States;
using Renrebex.Logic;
using Renrebex.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI.Controller.Boosters
{
    /// <summary>
    /// A booster's button: its picture and the amount the player holds. Tapped while it can be used,
    /// it posts its booster.
    /// </summary>
    public class BoosterController : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        protected AtlasImage BoosterImage;

        [SerializeField]
        protected Button BoosterButton;

        [SerializeField]
        protected Text BoosterAmountText;

        [SerializeField]
        protected RavenSequence BoosterBoughtSequence;

        protected BoosterData m_BoosterData;

        public virtual BoosterData BoosterData
        {
            get
            {
                return m_BoosterData;
            }
            set
            {
                m_BoosterData = value;
                BoosterImage.SetSpriteAndMaterialWithName(value.TextureName);
                SetBoosterAmountLabel(0);
            }
        }

        protected virtual int ClickEventId
        {
            get { return GameEvents.BoosterSelect; }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (BoosterButton.interactable)
            {
                Manager<MessageEventManager>.Instance.Post(ClickEventId, eventData: m_BoosterData);
            }
        }

        /// <summary>
        /// The bought boosters reach the button in its sequence: the amount shows.
        /// </summary>
        public void OnBoosterHit()
        {
            SetBoosterAmountLabel(0);
        }

        public virtual void SetBoosterUsed(bool used)
        {
            m_BoosterData.IsBoosterUsed = used;
        }

        /// <summary>
        /// Shows the amount held, changed by the given count (one less while it is equipped).
        /// </summary>
        public void SetBoosterAmountLabel(int change)
        {
            BoosterAmountText.text = (m_BoosterData.Amount + change).ToString();
        }
    }
}
