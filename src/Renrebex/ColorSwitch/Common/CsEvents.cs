/*
 * Int event codes 10, 20, 50 and 100, spaced apart rather than consecutive.
 */
namespace Renrebex.ColorSwitch.Common {

    public static class CsEvents {
        public const int PurchaseReward = 10;
        public const int CloseRewardDialog = 20;
        public const int HrleConfigUpdated = 50;
        public const int MessagingInboxChange = 100;
    }
}
