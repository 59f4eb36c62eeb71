using FentaLix.Services;

namespace FentaLix
{
    public enum UpgradeFirmwareStatus
    {
        DoNothing,
        NeedUpgrade,
        Upgraded
    }

    /// <summary>
    /// Outcome of the firmware step, handed from UpgradeFirmware to EndUpgradeFirmware together
    /// with the subscription the database update goes on with.
    /// </summary>
    public class UpgradeFirmwareResult
    {
        public UpgradeFirmwareResult(UpgradeFirmwareStatus status, SubscriptionServiceWrapper subscriptionService)
        {
            Status = status;
            SubscriptionService = subscriptionService;
        }

        public UpgradeFirmwareStatus Status { get; private set; }

        public SubscriptionServiceWrapper SubscriptionService { get; private set; }
    }
}
